/// <summary>
/// Hero summon panel (奥特曼召唤界面). UIManager builds it, but nothing in the game shows it.
/// </summary>
public class AotemanZaohuan : UIBoxBase
{
}
