/// <summary>
/// Month-card offer panel (月卡限时礼包界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class MonthCardGiftBox : UIBoxBase
{
}
