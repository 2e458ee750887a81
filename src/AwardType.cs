/// <summary>
/// Award kinds valued 1, 2, 3 and 5; the value 4 has no name.
/// </summary>
public enum AwardType
{
    OneStarAward = 1,
    TwoStarAward = 2,
    ThreeStarAward = 3,
    MiZhang = 5,
}
