/// <summary>
/// Shop panel (商店界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ShopManage : UIBoxBase
{
}
