using System.Collections.Generic;

/// <summary>
/// One reward of a challenge tier: a RewardData id and its count.
/// </summary>
public class TiaoZhanRewardItem
{
    public int id;
    public int count;
}

/// <summary>
/// Challenge tier rewards: Rewards holds "rewardId*count" entries joined by '|'.
/// </summary>
public class TiaoZhanRewardData : IData
{
    private static TiaoZhanRewardData instance;

    private TiaoZhanRewardData()
    {
        InitData("Data/TiaoZhanRewardData");
    }

    public static TiaoZhanRewardData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TiaoZhanRewardData();
            }
            return instance;
        }
    }

    /// <summary>
    /// Empty for an id with no row.
    /// </summary>
    public List<TiaoZhanRewardItem> GetRewardList(int id)
    {
        List<TiaoZhanRewardItem> list = new List<TiaoZhanRewardItem>();
        string rewards = GetProperty("Rewards", id);
        if (rewards == string.Empty)
        {
            return list;
        }
        string[] entries = rewards.Split('|');
        for (int i = 0; i < entries.Length; i++)
        {
            string[] idToCount = entries[i].Split('*');
            TiaoZhanRewardItem item = new TiaoZhanRewardItem();
            item.id = int.Parse(idToCount[0]);
            item.count = int.Parse(idToCount[1]);
            list.Add(item);
        }
        return list;
    }
}
