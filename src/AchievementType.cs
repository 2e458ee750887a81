/// <summary>
/// Lists fourteen achievement kinds with explicit values 1 through 14, so default(AchievementType),
/// which is 0, matches none of them.
/// </summary>
public enum AchievementType
{
    KillSmallStrange_Count_Total = 1,
    KillBoss_Count_Total = 2,
    Role_Count_Total = 3,
    UseItem_Count_Total = 4,
    CollectCoin_Total = 5,
    BuyJewel_Total = 6,
    Max_Role_Level_Count = 7,
    LevelStart_Count_Tota = 8,
    LevelClean_Total = 9,
    CollectScore_Total = 10,
    CollectScore_Single = 11,
    CollectCoin_Single = 12,
    Victory_Count_Total = 13,
    ThreeStarLevel_Count_Total = 14,
}
