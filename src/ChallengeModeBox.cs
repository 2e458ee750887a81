/// <summary>
/// Challenge mode panel (挑战模式界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ChallengeModeBox : UIBoxBase
{
}
