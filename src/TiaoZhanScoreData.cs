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
    /// The reward of the highest tier of this level that the score reaches; 0 when none.
    /// </summary>
    public int GetScoreId(string levelId, int score)
    {
        int rewardId = 0;
        int best = -1;
        for (int i = 1; i <= GetDataRow(); i++)
        {
            int minScore = int.Parse(GetProperty("MinScore", i));
            if (GetProperty("LevelId", i) == levelId && score >= minScore && minScore > best)
            {
                best = minScore;
                rewardId = int.Parse(GetProperty("RewardId", i));
            }
        }
        return rewardId;
    }
}
