/// <summary>
/// Seven skill kinds valued 0 through 6, with CoinAddPercent as the default.
/// </summary>
public enum SkillType
{
    CoinAddPercent = 0,
    ScoreAddPercent = 1,
    CoinDoubleRate = 2,
    ScoreDoubleRate = 3,
    CoinAddByTime = 4,
    ImmuneOnceByTime = 5,
    HPAddByTime = 6,
}
