/// <summary>
/// Pet reward panel (宠物奖励展示界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class PetGiftBoxControl : UIBoxBase
{
}
