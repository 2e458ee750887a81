/// <summary>
/// Achievement panel (成就界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class AchievementControllor : UIBoxBase
{
}
