using System;
using UnityEngine;

/// <summary>
/// Shows a reward that has already been granted (奖励展示): its icon, name and count. Its only
/// caller (DailyMissionRewardItem) passes no callback.
/// </summary>
public class AwardItemBoxControllor : UIBoxBase
{
    public static AwardItemBoxControllor Instance;

    public tk2dSprite icon;
    public EasyFontTextMesh nameText;
    public EasyFontTextMesh countText;

    public override void Init()
    {
        Instance = this;
    }

    public void InitData(int rewardId, int rewardCount, Action callBack)
    {
        icon.SetSprite(RewardData.Instance.GetIconName(rewardId));
        nameText.text = RewardData.Instance.GetName(rewardId);
        countText.text = "X" + rewardCount;
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.AwardItemBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
