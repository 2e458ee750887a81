/*
 * Drives one daily-mission reward chest. SetData parses its reward, shows it, and reads whether it
 * was already claimed from DailyMissionCheckManager.GetState. SetCanGet then opens the chest for
 * claiming unless it is claimed, and a click claims it once, saves the flag, refreshes the mission
 * view and pops up the award box.
 */
using UnityEngine;

/// <summary>
/// 每日任务箱子奖励
/// </summary>
public class DailyMissionRewardItem : MonoBehaviour
{
    /// <summary>
    /// 图标
    /// </summary>
    public tk2dSprite icon;

    /// <summary>
    /// 奖励数量
    /// </summary>
    public EasyFontTextMesh rewardText;

    /// <summary>
    /// 可领取时的粒子表现
    /// </summary>
    public GameObject canGetParticle;

    /// <summary>
    /// 奖励道具的ID
    /// </summary>
    private int rewardId;

    /// <summary>
    /// 奖励数量
    /// </summary>
    private int rewardCount;

    /// <summary>
    /// 奖励领取状态
    /// </summary>
    public DailyMissionItem.State state = DailyMissionItem.State.Unfinished;

    /// <summary>
    /// 记录自己是第几个奖励箱子,从1开始
    /// </summary>
    private int rewardIndex;

    /// <summary>
    /// rewardStr must read "id*count" with two integers, or int.Parse throws. The index counts from
    /// 1, so index 1 reads GetState[0].
    /// </summary>
    public void SetData(string rewardStr, int index)
    {
        rewardIndex = index;
        string[] dataArr = rewardStr.Split('*');
        rewardId = int.Parse(dataArr[0]);
        rewardCount = int.Parse(dataArr[1]);
        icon.SetSprite(RewardData.Instance.GetIconName(rewardId));
        rewardText.text = "X" + rewardCount;

        int getState = MonoSingletonBase<DailyMissionCheckManager>.Instance.GetState[index-1];

        // Only a stored 1 marks the chest as claimed; any other value leaves state as it was.
        if (getState == 1)
        {
            state = DailyMissionItem.State.HasGot;
        }
        canGetParticle.SetActive(false);
    }

    public void SetCanGet()
    {
        if (state == DailyMissionItem.State.HasGot)
            return;

        state = DailyMissionItem.State.CanGet;
        canGetParticle.SetActive(true);
    }

    /// <summary>
    /// Only a CanGet chest pays out, and it is set to HasGot at once, so repeated clicks grant the
    /// reward once.
    /// </summary>
    private void RewardOnClick()
    {
        if (state != DailyMissionItem.State.CanGet)
            return;

        state = DailyMissionItem.State.HasGot;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        SingletonBase<PlayerData>.Instance.AddItemNum(RewardData.Instance.GetItemType(rewardId), rewardCount);

        // The claim flag is written at the same 1-based slot SetData reads, then saved so it holds
        // on later loads.
        MonoSingletonBase<DailyMissionCheckManager>.Instance.GetState[rewardIndex - 1] = 1;
        MonoSingletonBase<DailyMissionCheckManager>.Instance.SaveState();
        DailyMissionControllor.Instance.Show();

        canGetParticle.SetActive(false);

        //领取后弹奖励框
        AwardItemBoxControllor.Instance.InitData(rewardId, rewardCount, null);
        UIManager.Instance.Show(UIBoxType.AwardItemBox);
    }
}
