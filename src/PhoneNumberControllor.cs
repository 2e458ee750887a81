/// <summary>
/// Phone number panel (输入手机号界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class PhoneNumberControllor : UIBoxBase
{
}
