/// <summary>
/// The stamina offers bought with coins, rows 1..n.
/// </summary>
public class StrengthBuyData : IData
{
    private static StrengthBuyData instance;

    private StrengthBuyData()
    {
        InitData("Data/StrengthBuyData");
    }

    public static StrengthBuyData Instance
    {
        get
        {
            // Built on first access, so the data file is read only when an offer is first looked
            // up.
            if (instance == null)
            {
                instance = new StrengthBuyData();
            }
            return instance;
        }
    }

    public int GetStrengthAdd(int id)
    {
        // int.Parse throws a FormatException when this row's StrengthAdd cell is not a whole
        // number.
        return int.Parse(GetProperty("StrengthAdd", id));
    }

    public int GetCost(int id)
    {
        return int.Parse(GetProperty("Cost", id));
    }
}
