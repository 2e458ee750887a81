using UnityEngine;

/// <summary>
/// The daily mission panel, which holds the three reward chests (DailyMissionRewardItem). The
/// menu reaches it as Instance; a chest shows it again after it is claimed. UIManager does not
/// build it, so it is a scene object and sets Instance in Awake.
/// </summary>
public class DailyMissionControllor : UIBoxBase
{
    public static DailyMissionControllor Instance;

    private void Awake()
    {
        Instance = this;
    }
}
