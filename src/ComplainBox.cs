/// <summary>
/// Complaint panel (举报界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ComplainBox : UIBoxBase
{
}
