/// <summary>
/// Five input kinds valued 1 through 5, with Null taking the default 0.
/// </summary>
public enum InputType
{
    Null = 0,
    Left = 1,
    Right = 2,
    Up = 3,
    Down = 4,
    Click = 5,
}
