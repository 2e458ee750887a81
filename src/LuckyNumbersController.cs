/// <summary>
/// Lucky numbers panel (珍稀数字界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class LuckyNumbersController : UIBoxBase
{
}
