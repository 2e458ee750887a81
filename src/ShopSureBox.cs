/// <summary>
/// Shop confirm panel (确认获得道具界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ShopSureBox : UIBoxBase
{
}
