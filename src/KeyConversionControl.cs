/// <summary>
/// Key conversion panel (密钥转换界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class KeyConversionControl : UIBoxBase
{
}
