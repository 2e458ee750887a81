/// <summary>
/// Exposes a read-only flag telling whether an instance is the singleton object.
/// </summary>
internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
