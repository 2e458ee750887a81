using UnityEngine;

/// <summary>
/// One daily mission row; its State is also the state of a reward chest (DailyMissionRewardItem).
/// </summary>
public class DailyMissionItem : MonoBehaviour
{
    public enum State
    {
        Unfinished,
        CanGet,
        HasGot,
    }
}
