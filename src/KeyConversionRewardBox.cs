/// <summary>
/// Key conversion reward panel (密钥转换奖励界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class KeyConversionRewardBox : UIBoxBase
{
}
