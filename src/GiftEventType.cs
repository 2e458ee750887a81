/// <summary>
/// Five gift event kinds valued 0 through 4, with Activate as the default.
/// </summary>
public enum GiftEventType
{
    Activate = 0,
    Auto = 1,
    Show = 2,
    Click = 3,
    Pay = 4,
}
