/// <summary>
/// Summer red-paper panel (清凉夏日之红包界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ClearanceRedPaper : UIBoxBase
{
}
