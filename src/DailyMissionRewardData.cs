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
    /// Builds a fresh table from the resource and drops the current one. The singleton instance
    /// stays the same.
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
}
