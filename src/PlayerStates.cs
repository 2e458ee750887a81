/// <summary>
/// The player's states under the animator's names: running is PlayerState.Null, the state entering
/// run gives (AnimatorStateCallBack).
/// </summary>
public static class PlayerStates
{
    public const PlayerState Run = PlayerState.Null;
}
