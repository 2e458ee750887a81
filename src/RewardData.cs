/// <summary>
/// Rewards named by id in gift, star and mission strings. Reward 1 is coin (TiaoZhanScoreBox.SetProp).
/// </summary>
public class RewardData : IData
{
    private static RewardData instance;

    private RewardData()
    {
        InitData("Data/RewardData");
    }

    public static RewardData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RewardData();
            }
            return instance;
        }
    }

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    public PlayerData.ItemType GetItemType(int id)
    {
        return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), GetProperty("ItemType", id));
    }

    /// <summary>
    /// The sprite name, and for fruit also the ItemPool prefab that drops (DropItemManager.DropFruit).
    /// </summary>
    public string GetIconName(int id)
    {
        return GetProperty("IconName", id);
    }
}
