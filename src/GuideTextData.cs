/*
 * Reads guide text rows from Data/GuideTextData by id, parsing flags, scale and a '*'-separated
 * position from raw cells.
 */
using System;
using UnityEngine;

/// <summary>
/// For Guide Text
/// </summary>
public class GuideTextData : IData
{
	private static GuideTextData instance;
	
	private GuideTextData()
	{
		InitData("Data/GuideTextData");
	}	
	
	public static GuideTextData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new GuideTextData();
			}			
			return instance;
		}
	}

	public bool GetIsShow(int id)
	{
		string prop = GetProperty("IsShow", id);
		// bool.Parse accepts True or False in any case and throws on an empty cell.
		return bool.Parse(prop);
	}

	public string GetText(int id)
	{
		return GetProperty("Text", id);
	}

	public Vector3 GetPosition(int id)
	{
		string prop = GetProperty("Position", id);
		
		// Part 0 is skipped, so "*1.5*-2*0" gives (1.5, -2, 0); fewer than four parts throws.
		string[] ss = prop.Split(new char[]{'*'});
		return new Vector3(float.Parse(ss[1]), float.Parse(ss[2]), float.Parse(ss[3]));
	}

	public float GetXScale(int id)
	{
		return float.Parse(GetProperty("XScale", id));
	}

	public string GetRoleImage(int id)
	{
		return GetProperty("GuideRoleImage", id);
	}

}
