/// <summary>
/// New-player activity panel (新手活动). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ActivityBox : UIBoxBase
{
}
