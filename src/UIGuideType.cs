/// <summary>
/// Sixteen UI guide steps valued 0 through 15 with no gaps; LevelInfoGuide is 0, so it is also what
/// default(UIGuideType) yields.
/// </summary>
public enum UIGuideType
{
    LevelInfoGuide = 0,
    MainInterfaceUpgradeGuide = 1,
    MainInterfaceStartGameGuide = 2,
    ModelBoxGuide = 3,
    CharaterDetailGuide = 4,
    GameRebornGuide = 5,
    GameEndingScoreNextGuide = 6,
    GameEndingScoreCloseGuide = 7,
    GamePlayerUILeftGuide = 8,
    GamePlayerUIRightGuide = 9,
    GamePlayerUIShowTextGuide = 10,
    LeftRoleGuide = 11,
    BackGuide = 12,
    MainInterfacePetUpgradeGuide = 13,
    PetDetailUpgradeGuide = 14,
    NewPlayerGuide = 15,
}
