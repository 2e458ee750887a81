/*
 * Loads the "Data/MissionData" table into a lazily created single instance and exposes each
 * mission's columns by id. CheckType and TargetNum are parsed as integers, and the other columns
 * are returned as raw strings.
 */
using UnityEngine;

public class MissionData : IData
{


    private static MissionData instance;

    private MissionData()
    {
        InitData("Data/MissionData");
    }

    public static MissionData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MissionData();
            }

            return instance;
        }
    }

    /// <summary>
    /// int.Parse throws FormatException when the cell is not an integer, so these columns must hold
    /// whole numbers.
    /// </summary>
    public int GetCheckType(int Id)
    {
        return int.Parse(GetProperty("CheckType", Id));
    }

    public int GetTargetNum(int Id)
    {
        return int.Parse(GetProperty("TargetNum", Id));
    }
    public string GetMissionName(int Id)
    {
        return GetProperty("Name", Id);
    }
    public string GetMissionIcon(int id)
    {
        return GetProperty("Icon", id);
    }
    public string GetMissionDesc(int id)
    {
        return GetProperty("Desc", id);
    }


    public string GetMissionInnerDesc(int id)
    {
        return GetProperty("InnerDesc", id);
    }

}
