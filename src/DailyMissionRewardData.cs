/// <summary>
/// Gives, for a row of Data/DailyMissionRewardData, the reward string of each of three missions and
/// the mission itself, built from the row's type and target cells plus a live count from
/// DailyMissionCheckManager. RefreshData reloads the file into the same instance.
/// </summary>
public class DailyMissionRewardData : IData
{
	private static DailyMissionRewardData instance;
	
	private DailyMissionRewardData()
	{
		InitData("Data/DailyMissionRewardData");
	}	
	
	public static DailyMissionRewardData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new DailyMissionRewardData();
			}			
			return instance;
		}
	}

    /// <summary>
    /// Rebuilds DataTable from the file, replacing the earlier lookup.
    /// </summary>
    public void RefreshData()
    {
        InitData("Data/DailyMissionRewardData");
    }

    public string GetMission1Reward(int id)
    {
        return GetProperty("mission1Reward", id);
    }

    public string GetMission2Reward(int id)
    {
        return GetProperty("mission2Reward", id);
    }

    public string GetMission3Reward(int id)
    {
        return GetProperty("mission3Reward", id);
    }

    /// <summary>
    /// The mission that earns chest index (1 to 3) of row id: missionNType and missionNTarget,
    /// with today's progress of that type.
    /// </summary>
    public DailyMissionDataStruct GetMission(int index, int id)
    {
        DailyMissionDataStruct mission = new DailyMissionDataStruct();
        mission.id = index;
        // Column names are built from index, so index 2 on row 7 reads key "mission2Type_7"; an
        // index with no such column yields an empty cell and Enum.Parse throws.
        mission.missionType = (DailyMissionType)System.Enum.Parse(typeof(DailyMissionType), GetProperty("mission" + index + "Type", id));
        mission.missionTarget = int.Parse(GetProperty("mission" + index + "Target", id));
        mission.missionCurCount = MonoSingletonBase<DailyMissionCheckManager>.Instance.GetCount(mission.missionType);
        return mission;
    }
}
