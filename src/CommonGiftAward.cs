/// <summary>
/// Common gift claim panel (通用礼包领取界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class CommonGiftAward : UIBoxBase
{
}
