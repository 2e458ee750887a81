using UnityEngine;

/// <summary>
/// Keeps each achievement's value in PlayerPrefs: a "_Single" achievement keeps its best single
/// value, every other one adds up.
/// </summary>
public class AchievementCheckManager : MonoSingletonBase<AchievementCheckManager>
{
    /// <summary>
    /// Kept across scene loads, as the levels report to it.
    /// </summary>
    public override void Init()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Check(AchievementType type, int value)
    {
        string key = "Achievement_" + type;
        int old = PlayerPrefs.GetInt(key, 0);
        if (type.ToString().EndsWith("_Single"))
        {
            PlayerPrefs.SetInt(key, Mathf.Max(old, value));
        }
        else
        {
            PlayerPrefs.SetInt(key, old + value);
        }
    }
}
