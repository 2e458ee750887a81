using UnityEngine;

/// <summary>
/// Counts the progress of each DailyMissionType and keeps the claim state of the three reward
/// chests (GetState, 1 = claimed), both in PlayerPrefs.
/// </summary>
public class DailyMissionCheckManager : MonoSingletonBase<DailyMissionCheckManager>
{
    /// <summary>
    /// Claim state of reward chest i+1; 1 means claimed (DailyMissionRewardItem).
    /// </summary>
    public int[] GetState = new int[3];

    /// <summary>
    /// Kept across scene loads: the menu and the levels both count and claim.
    /// </summary>
    public override void Init()
    {
        DontDestroyOnLoad(gameObject);
        for (int i = 0; i < GetState.Length; i++)
        {
            GetState[i] = PlayerPrefs.GetInt("DailyMissionReward_" + i, 0);
        }
    }

    /// <summary>
    /// Adds count to today's progress of the mission type.
    /// </summary>
    public void Check(DailyMissionType type, int count)
    {
        PlayerPrefs.SetInt("DailyMission_" + type, GetCount(type) + count);
    }

    /// <summary>
    /// Today's progress of the mission type.
    /// </summary>
    public int GetCount(DailyMissionType type)
    {
        return PlayerPrefs.GetInt("DailyMission_" + type, 0);
    }

    public void SaveState()
    {
        for (int i = 0; i < GetState.Length; i++)
        {
            PlayerPrefs.SetInt("DailyMissionReward_" + i, GetState[i]);
        }
        PlayerPrefs.Save();
    }
}
