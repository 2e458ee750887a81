/// <summary>
/// Pairs a PlayerData.ItemType with a count; a default instance has itemCount 0.
/// </summary>
public struct FruitStruct
{
    public PlayerData.ItemType itemType;
    public int itemCount;
}
