/// <summary>
/// High quality plays the particle effects and elastic tweens; low quality skips them.
/// </summary>
public static class QualitySetting
{
    public static bool IsHighQuality = true;
}
