/// <summary>
/// Exchange activity panel (兑换活动界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ExchangeActivityControllor : UIBoxBase
{
}
