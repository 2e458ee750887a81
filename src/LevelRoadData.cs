/*
 * Loads the "Data/LevelRoadData" table into a lazily created single instance. It splits a level's
 * Content cell into a list of '|'-separated section id strings, and RefreshData reloads the same
 * table.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LevelRoadData : IData {

    private static LevelRoadData instance;

	private LevelRoadData()
	{
		InitData("Data/LevelRoadData");
	}

	public static LevelRoadData Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LevelRoadData();
			}
			
			return instance;
		}
	}

    public  void RefreshData()
    {
        InitData("Data/LevelRoadData");
    }

    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

    public List<string> GetSectionIDList(int levelID)
    {
        string roadData = GetContent(levelID);
        List<string> idStrList = new List<string>();
        // An empty cell returns an empty list, because Split on an empty string would yield one
        // empty-string entry.
        if (roadData == string.Empty)
        {
            return idStrList;
        }
        string[] idArr = roadData.Split('|');
        for (int i = 0; i < idArr.Length; i++)
        {
            //Id arr
            idStrList.Add(idArr[i]);
        }
        return idStrList;
    }

    public string GetTypeData(int Id)
    {
        return GetProperty("Type", Id);
    }
}
