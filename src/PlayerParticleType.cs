/// <summary>
/// Twenty-four particle effect kinds valued 0 through 23 with no gaps, so Roll, at 0, is also what
/// default(PlayerParticleType) yields.
/// </summary>
public enum PlayerParticleType
{
    Roll = 0,
    SpeedUp = 1,
    Change = 2,
    Shield = 3,
    Magnet = 4,
    Attack = 5,
    GetCoin = 6,
    GetProp = 7,
    GetScore = 8,
    HuLuFly = 9,
    GetSpaceCoin = 10,
    GetCliffCoin = 11,
    GetCliffScore = 12,
    PetDoubleCoin = 13,
    PetDoubleScore = 14,
    PetShield1 = 15,
    PetShield2 = 16,
    AddHp1 = 17,
    AddHp2 = 18,
    Meching = 19,
    MechEnd = 20,
    MechZhaDi = 21,
    PreMeching = 22,
    Fly = 23,
}
