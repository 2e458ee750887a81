/// <summary>
/// Four guide prompts valued 1 through 4, with Null taking the default 0.
/// </summary>
public enum GameGuideType
{
    Null = 0,
    Left = 1,
    Right = 2,
    Jump = 3,
    Roll = 4,
}
