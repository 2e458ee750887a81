/// <summary>
/// Settings panel (设置界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class SettingBoxControl : UIBoxBase
{
}
