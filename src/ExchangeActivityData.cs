/// <summary>
/// The colour-egg exchange activity, one row: whether it runs and the chance an egg appears.
/// </summary>
public class ExchangeActivityData : IData
{
    private static ExchangeActivityData instance;

    private ExchangeActivityData()
    {
        InitData("Data/ExchangeActivityData");
    }

    public static ExchangeActivityData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ExchangeActivityData();
            }
            return instance;
        }
    }

    public bool GetActivityEnable()
    {
        return bool.Parse(GetProperty("Enable", 1));
    }

    public float GetProbability()
    {
        return float.Parse(GetProperty("Probability", 1));
    }
}
