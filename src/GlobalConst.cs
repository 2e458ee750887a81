using UnityEngine;

/// <summary>
/// Values shared across scenes: start flags, limits, panel positions and the scene to load next.
/// </summary>
public static class GlobalConst
{
    /// <summary>
    /// True until the first scene has created PlatformSetting and LoadingPage.
    /// </summary>
    public static bool FirstIn = true;

    /// <summary>
    /// Set when UIManager has built every panel.
    /// </summary>
    public static bool IsReady;

    public static bool IsUIReady;

    public static bool IsSignIn;

    /// <summary>
    /// True while a left/right turn road is on the track; new sections wait until it is left.
    /// </summary>
    public static bool HasLeftRightTurnRoad;

    /// <summary>
    /// Roads kept on the track ahead of the player before the next section waits. At most two sections
    /// lie beyond the one being left, so RecyclePreSection never takes a road RecycleRoad still holds.
    /// </summary>
    public static int MaxRoadCount = 4;

    /// <summary>
    /// Story levels shipped in LevelData.csv.
    /// </summary>
    public static int MaxLevelCount = 5;

    /// <summary>
    /// Clearing this story level opens endless mode.
    /// </summary>
    public static int UnLockWuJinLevel = 5;

    /// <summary>
    /// Seconds a panel takes to slide in or out.
    /// </summary>
    public static float PlayTime = 0.5f;

    public static Vector3 ShowPos = Vector3.zero;

    /// <summary>
    /// Above the top of the UI camera, where panels wait before they slide in.
    /// </summary>
    public static Vector3 TopHidePos = new Vector3(0f, 800f, 0f);

    /// <summary>
    /// The menu panel to open when the menu scene is loaded again.
    /// </summary>
    public static UIBoxType ShowBoxType = UIBoxType.MainInterface;

    /// <summary>
    /// The scene LoadingPage loads next.
    /// </summary>
    public static SceneStyle SceneName = SceneStyle.UIScene;

    /// <summary>
    /// Levels that offer the A-type and B-type bags.
    /// </summary>
    private static int[] ABagLevels = { 2, 4 };
    private static int[] BBagLevels = { 3, 5 };

    /// <summary>
    /// Horizontal spacing of the fruit slots on the result boxes.
    /// </summary>
    private const float FruitSpace = 100f;

    /// <summary>
    /// X of fruit slot index among count slots, centred on 0: two slots sit at -50 and 50.
    /// </summary>
    public static float GetFruitPosX(int count, int index)
    {
        return (index - (count - 1) / 2f) * FruitSpace;
    }

    public static bool IsABagLevel(int level)
    {
        return System.Array.IndexOf(ABagLevels, level) >= 0;
    }

    public static bool IsBBagLevel(int level)
    {
        return System.Array.IndexOf(BBagLevels, level) >= 0;
    }
}
