/// <summary>
/// Item groups placed on a road, parsed by Section.ExplainContentStr. Items are joined by '|',
/// each "itemId;x*y*z" with an optional ";otherInfo" in ItemOtherInfo's format.
/// </summary>
public class ItemGroupData : IData
{
    private static ItemGroupData instance;

    private ItemGroupData()
    {
        InitData("Data/ItemGroupData");
    }

    public static ItemGroupData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ItemGroupData();
            }
            return instance;
        }
    }

    /// <summary>
    /// An empty string for an id with no group.
    /// </summary>
    public string GetContent(int id)
    {
        return GetProperty("Content", id);
    }
}
