/// <summary>
/// In-game activity panel (游戏内活动界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class GamePlayingActivity : UIBoxBase
{
}
