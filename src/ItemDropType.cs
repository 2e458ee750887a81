/// <summary>
/// Twelve drop kinds valued 1 through 12, so the enum default 0 names none of them.
/// </summary>
public enum ItemDropType
{
    Coin = 1,
    Jewel = 2,
    ProtectShield = 3,
    Aircraft = 4,
    MultipleCoin = 5,
    MustKill = 6,
    Magnet = 7,
    HuoQiXi = 8,
    DiQiXi = 9,
    JinQiXi = 10,
    FengQiXi = 11,
    GuangQiXi = 12,
}
