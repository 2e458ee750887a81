/// <summary>
/// Five edit item categories valued 0 through 4, with GetProp as the default.
/// </summary>
public enum EditItemType
{
    GetProp = 0,
    UseProp = 1,
    Obstacle = 2,
    Monster = 3,
    Other = 4,
}
