/// <summary>
/// Four diagonal directions valued 1 through 4, with Null taking the default 0.
/// </summary>
public enum DirectionType
{
    Null = 0,
    LeftUp = 1,
    RightUp = 2,
    LeftDown = 3,
    RightDown = 4,
}
