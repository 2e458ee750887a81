/// <summary>
/// Two channel kinds: SDK at 0, which is also the enum default, and Default at 1.
/// </summary>
public enum ChannelItemType
{
    SDK = 0,
    Default = 1,
}
