/// <summary>
/// Three lanes valued 0 through 2 from Left to Right, with Center at 1.
/// </summary>
public enum LaneType
{
    Left = 0,
    Center = 1,
    Right = 2,
}
