/// <summary>
/// Looks up, by row id in Data/BuySkillData, what is bought and its cost.
/// </summary>
public class BuySkillData : IData
{
	private static BuySkillData instance;
	
	private BuySkillData()
	{
		InitData("Data/BuySkillData");
	}	
	
	public static BuySkillData Instance
	{
		get
		{		
			if(instance == null )
			{
				instance = new BuySkillData();
			}			
			return instance;
		}
	}
    public PlayerData.ItemType GetBuyType(int Id)
    {
        // BuyType must name a PlayerData.ItemType member; Enum.Parse throws on an empty or unknown
        // cell.
        return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), GetProperty("BuyType", Id));
    }

    public string GetCost(int Id)
    {
        return GetProperty("Cost", Id);
    }
}
