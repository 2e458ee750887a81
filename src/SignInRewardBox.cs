/// <summary>
/// Weekly sign-in reward panel (每周签到领奖界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class SignInRewardBox : UIBoxBase
{
}
