/// <summary>
/// Three get states valued 1 through 3, so the enum default 0 names none of them.
/// </summary>
public enum GetState
{
    NowGet = 1,
    BeforeGet = 2,
    AfterGet = 3,
}
