/// <summary>
/// Tells whether an audio sub-item is a Clip (0) or an Item (1).
/// </summary>
public enum AudioSubItemType
{
    Clip = 0,
    Item = 1,
}
