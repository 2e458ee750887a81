using UnityEngine;

/// <summary>
/// The daily mission panel, which holds the three reward chests (DailyMissionRewardItem). The
/// menu reaches it as Instance; a chest shows it again after it is claimed. UIManager does not
/// build it, so it is a scene object and sets Instance in Awake.
/// </summary>
public class DailyMissionControllor : UIBoxBase
{
    public static DailyMissionControllor Instance;

    /// <summary>
    /// Chest i+1 pays missionNReward of DailyMissionRewardData row 1 once its mission is done.
    /// </summary>
    public DailyMissionRewardItem[] rewardItems;

    /// <summary>
    /// The panel waits hidden until the main interface opens it.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        base.Hide();
    }

    /// <summary>
    /// Builds the chests afresh and lights each whose mission's progress reaches its target.
    /// </summary>
    public override void Show()
    {
        base.Show();
        DailyMissionRewardData data = DailyMissionRewardData.Instance;
        string[] rewards = { data.GetMission1Reward(1), data.GetMission2Reward(1), data.GetMission3Reward(1) };
        for (int i = 0; i < rewardItems.Length; i++)
        {
            rewardItems[i].SetData(rewards[i], i + 1);
            DailyMissionDataStruct mission = data.GetMission(i + 1, 1);
            if (mission.missionCurCount >= mission.missionTarget)
            {
                rewardItems[i].SetCanGet();
            }
        }
    }

    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
