/// <summary>
/// Hero and pet ids are type*100+level; level 0 means not owned yet.
/// </summary>
public static class IDTool
{
    public static int GetModelType(int id)
    {
        return id / 100;
    }

    public static int GetModelLevel(int id)
    {
        return id % 100;
    }

    /// <summary>
    /// The id whose data is shown: an unowned hero (level 0) shows its level 1 row.
    /// </summary>
    public static int GetShowModelId(int id)
    {
        if (GetModelLevel(id) == 0)
        {
            return id + 1;
        }
        return id;
    }

    public static int GetMaxModelId(int type, int maxLevel)
    {
        return type * 100 + maxLevel;
    }
}
