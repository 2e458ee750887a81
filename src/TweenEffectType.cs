/// <summary>
/// Two tween effects: Move at 0, which is the default, and Scale at 1.
/// </summary>
public enum TweenEffectType
{
    Move = 0,
    Scale = 1,
}
