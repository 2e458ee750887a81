/// <summary>
/// Two background kinds, MainBg at 0 and ModelBg at 1.
/// </summary>
public enum BgType
{
    MainBg = 0,
    ModelBg = 1,
}
