/// <summary>
/// ChangXiang gift panel (长相随心礼包界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ChangXiangGiftControllor : UIBoxBase
{
}
