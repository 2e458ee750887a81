/// <summary>
/// Ten daily mission kinds valued 0 through 9, with GetPro as the default value.
/// </summary>
public enum DailyMissionType
{
    GetPro = 0,
    UpgradeCharacter = 1,
    UpgradePet = 2,
    GetScore = 3,
    GetCoin = 4,
    KillSmallEnemy = 5,
    KillBigEnemy = 6,
    KillBoss = 7,
    LevelFinish = 8,
    WuJinFinish = 9,
}
