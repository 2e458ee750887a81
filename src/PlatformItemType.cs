/// <summary>
/// Three platform kinds valued 0 through 2, with YiDong as the default.
/// </summary>
public enum PlatformItemType
{
    YiDong = 0,
    DianXin = 1,
    LianTong = 2,
}
