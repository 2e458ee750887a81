/// <summary>
/// Pets, one row per pet and level: id = type*100+level, level 0 being not owned. The cost read
/// at an id is the cost of leaving that level (ToolController.GetPetTipCounnt).
/// </summary>
public class PetData : IData
{
    private static PetData instance;

    private PetData()
    {
        InitData("Data/PetData");
    }

    public static PetData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PetData();
            }
            return instance;
        }
    }

    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    public string GetIconName(int id)
    {
        return GetProperty("IconName", id);
    }

    public int GetMaxLevel(int id)
    {
        return int.Parse(GetProperty("MaxLevel", id));
    }

    /// <summary>
    /// A PlayerData.ItemType name: "Coin" or "Jewel".
    /// </summary>
    public string GetCostType(int id)
    {
        return GetProperty("CostType", id);
    }

    public int GetCostCount(int id)
    {
        return int.Parse(GetProperty("CostCount", id));
    }
}
