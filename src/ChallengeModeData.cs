/// <summary>
/// Reads challenge-mode rows from Data/ChallengeModeData by row id, returning cells raw or parsed
/// into ints, int arrays or PlayerData.ItemType. GetIconNameByLevel instead scans the rows for a
/// matching LevelId.
/// </summary>
public class ChallengeModeData : IData
{
	private static ChallengeModeData instance;
	
	private ChallengeModeData()
	{
		InitData("Data/ChallengeModeData");
	}	
	
	public static ChallengeModeData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new ChallengeModeData();
			}			
			return instance;
		}
	}

    public string GetTitle(int Id)
    {
        return GetProperty("Title", Id);
    }

    public string GetIconName(int Id)
    {
        return GetProperty("IconName", Id);
    }

    public int[] GetRewardIds(int Id)
    {
        // RewardIds packs several ids into one cell with '|' between them, since ',' already
        // splits columns in the data file.
        return ConvertTool.StringToAnyTypeArray<int>(GetProperty("RewardIds", Id), '|');
    }

    public PlayerData.ItemType GetCostType(int id)
    {
        return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), GetCostTypeStr(id));
    }

    public string GetCostTypeStr(int id)
    {
        return GetProperty("CostType", id);
    }

    public string GetCostIcon(int id)
    {
        return GetProperty("CostIcon", id);
    }

    public string GetCostCount(int id)
    {
        return GetProperty("CostCount", id);
    }

    public string GetLevelId(int id)
    {
        return GetProperty("LevelId", id);
    }

    public int GetUnlockLevel(int id)
    {
        return int.Parse(GetProperty("UnlockLevel", id));
    }

    public string GetUnlockDesc(int id)
    {
        return GetProperty("UnlockDesc", id);
    }

    public string GetIconNameByLevel(int level)
    {
        // Tries ids 1 to GetDataRow() in order, so rows must be keyed 1 to N; level 5 with LevelId
        // "5" in row 3 returns row 3's icon, and no match falls back to row 1.
        for (int index = 1; index <= GetDataRow(); index++) {
            if (level.ToString() == GetLevelId(index)) {
                return GetIconName(index);
            }
        }
        return GetIconName(1);
    }
}
