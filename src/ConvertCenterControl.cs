/// <summary>
/// Conversion centre panel (兑换中心界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class ConvertCenterControl : UIBoxBase
{
}
