/// <summary>
/// Four values, 0 through 3, whose names do not equal their values: One is 0.
/// </summary>
public enum LuckyNumbersType
{
    One = 0,
    Six = 1,
    Eight = 2,
    OneSixEight = 3,
}
