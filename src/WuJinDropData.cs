/// <summary>
/// Endless-mode fruit drops; a run picks one row at random. Both cells are '|' lists: reward ids
/// and their drop rates.
/// </summary>
public class WuJinDropData : IData
{
    private static WuJinDropData instance;

    private WuJinDropData()
    {
        InitData("Data/WuJinDropData");
    }

    public static WuJinDropData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new WuJinDropData();
            }
            return instance;
        }
    }

    public string GetDropFruitArr(int id)
    {
        return GetProperty("DropFruitArr", id);
    }

    public string GetDropFruitRateArr(int id)
    {
        return GetProperty("DropFruitRateArr", id);
    }
}
