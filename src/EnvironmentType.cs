/// <summary>
/// Four environments valued 1 through 4, with Null taking the default 0.
/// </summary>
public enum EnvironmentType
{
    Null = 0,
    JiaoWai = 1,
    RongYan = 2,
    SenLin = 3,
    ShanDong = 4,
}
