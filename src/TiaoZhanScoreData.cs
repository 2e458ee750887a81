/// <summary>
/// Challenge score tiers: each row gives a level, the score a tier starts at and the
/// TiaoZhanRewardData row it pays.
/// </summary>
public class TiaoZhanScoreData : IData
{
    private static TiaoZhanScoreData instance;

    private TiaoZhanScoreData()
    {
        InitData("Data/TiaoZhanScoreData");
    }

    public static TiaoZhanScoreData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TiaoZhanScoreData();
            }
            return instance;
        }
    }

    /// <summary>
    /// The reward of the last tier of this level that the score reaches (rows 1..n, each level's
    /// tiers in rising MinScore); 0 when none.
    /// </summary>
    public int GetScoreId(string levelId, int score)
    {
        int rewardId = 0;
        for (int i = 1; i <= GetDataRow(); i++)
        {
            if (GetProperty("LevelId", i) == levelId && score >= int.Parse(GetProperty("MinScore", i)))
            {
                rewardId = int.Parse(GetProperty("RewardId", i));
            }
        }
        return rewardId;
    }
}
