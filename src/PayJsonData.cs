/// <summary>
/// The paid offers, one row per PayType name in Data/PayJsonData: what each gives (Content,
/// "rewardId*count" joined by '|'), whether it is on, the levels that show it, its texts and, for
/// an offer that can be bought with game currency (UseProps), its price.
/// </summary>
public class PayJsonData : SingletonBase<PayJsonData>
{
    /// <summary>
    /// The offers table; rows are keyed by the PayType name.
    /// </summary>
    private class PayTable : IData
    {
        public PayTable()
        {
            InitData("Data/PayJsonData");
        }

        public string Get(string name, PayType payType)
        {
            return GetProperty(name, payType.ToString());
        }
    }

    private PayTable table = new PayTable();

    public string GetContent(PayType payType)
    {
        return table.Get("Content", payType);
    }

    public bool GetIsActivedState(PayType payType)
    {
        return bool.Parse(table.Get("IsActived", payType));
    }

    public int[] GetLevelsArrayToShow(PayType payType)
    {
        return ConvertTool.StringToAnyTypeArray<int>(table.Get("LevelsToShow", payType), '|');
    }

    public string GetGiftTitle(PayType payType)
    {
        return table.Get("GiftTitle", payType);
    }

    /// <summary>
    /// The RewardData icon of each item in Content, in order.
    /// </summary>
    public string[] GetGiftItemsIconArr(PayType payType)
    {
        int[] ids = GetContentPart(payType, 0);
        string[] icons = new string[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            icons[i] = RewardData.Instance.GetIconName(ids[i]);
        }
        return icons;
    }

    public int[] GetGiftItemsCountsArr(PayType payType)
    {
        return GetContentPart(payType, 1);
    }

    public PlayerData.ItemType[] GetGiftItemsTypeArr(PayType payType)
    {
        int[] ids = GetContentPart(payType, 0);
        PlayerData.ItemType[] types = new PlayerData.ItemType[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            types[i] = RewardData.Instance.GetItemType(ids[i]);
        }
        return types;
    }

    /// <summary>
    /// Part 0 (reward id) or 1 (count) of each Content entry.
    /// </summary>
    private int[] GetContentPart(PayType payType, int part)
    {
        string[] entries = GetContent(payType).Split('|');
        int[] values = new int[entries.Length];
        for (int i = 0; i < entries.Length; i++)
        {
            values[i] = int.Parse(entries[i].Split('*')[part]);
        }
        return values;
    }

    public bool GetHintText1ActiveState(PayType payType)
    {
        return bool.Parse(table.Get("HintText1Active", payType));
    }

    public bool GetDescText1ActiveState(PayType payType)
    {
        return bool.Parse(table.Get("DescText1Active", payType));
    }

    public bool GetDescText2ActiveState(PayType payType)
    {
        return bool.Parse(table.Get("DescText2Active", payType));
    }

    public bool GetUsePropsState(PayType payType)
    {
        return bool.Parse(table.Get("UseProps", payType));
    }

    public string GetPropsCostIcon(PayType payType)
    {
        return table.Get("PropsCostIcon", payType);
    }

    public int GetPropsCostCount(PayType payType)
    {
        return int.Parse(table.Get("PropsCostCount", payType));
    }

    public PlayerData.ItemType GetPropsCostType(PayType payType)
    {
        return (PlayerData.ItemType)System.Enum.Parse(typeof(PlayerData.ItemType), table.Get("PropsCostType", payType));
    }
}
