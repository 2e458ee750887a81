/*
 * Shows the month-card reward panel, which slides in from the top and grants the month-card gift
 * items when any of its buttons or Back is used, then slides out. GetItem records the claim and
 * the month, adds each configured item and logs the event before Hide runs. Hide then reads the
 * box UIManager reports as current. It either counts a character-select visit or, on the level
 * info screen, chains a follow-up offer or guide.
 */
using DG.Tweening;
using PayBuild;
using UnityEngine;

public class MonthCardGiftRewardBox : UIBoxBase
{
    /// <summary>
    /// Set by Init to this panel instance.
    /// </summary>
    public static MonthCardGiftRewardBox Instance;

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        transform.localPosition = GlobalConst.TopHidePos;

        // Stops any tween still running on this transform, such as an unfinished hide slide, so
        // two moves don't drive the position at once.
        DOTween.Kill(transform);

        if (QualitySetting.IsHighQuality)
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        }
        else
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
        }
    }

    public override void Hide()
    {
        DOTween.Kill(transform);

        // The object stays active during the slide, and HideCall deactivates it only when the move
        // completes.
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).OnComplete(HideCall);

        UIManager.Instance.Hide(UIBoxType.MonthCardGiftRewardBox);

        if (UIManager.Instance.curBoxType == UIBoxType.CharacterSelectBox)
        {
            AutoGiftChecker.iEnterModelSelectTimes++;
        }
        // Follow-ups are tried in order: the discount gift first, then the common gift if it is
        // enabled and unbought, and the level info guide only at challenge level 1.
        if(UIManager.Instance.curBoxType == UIBoxType.LevelInfoBox)
        {
            if (AutoGiftChecker.IsCTypeBagEnabled)
            {
                CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Auto);
                UIManager.Instance.Show(UIBoxType.DiscountGiftBox);
            }
            else if (PlatformSetting.Instance.IsOpenCommonGiftType && !SingletonBase<PlayerData>.Instance.GetCommonGiftIsBuy())
            {
                UIManager.Instance.Show(UIBoxType.CommonGift);
            }
            else if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() == 1)
            {
                GameGuideBox.Instance.Show(UIGuideType.LevelInfoGuide, GameGuideType.Null);
            }
        }
    }

    private void HideCall()
    {
        gameObject.SetActive(false);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GetItem();
        Hide();
    }

    private void GetBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GetItem();
        Hide();
    }

    private void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        GetItem();
        Hide();
    }

    private void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

        SingletonBase<PlayerData>.Instance.SetMonthCardGiftRewardsState(true);
        // Only the month number is stored, so a claim made in March saves 3.
        SingletonBase<PlayerData>.Instance.SetBuyMonthCardDate(System.DateTime.Now.Month);

        PlayerData.ItemType[] itemTypeArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsTypeArr(PayType.MonthCardGift);
        int[] itemCountArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(PayType.MonthCardGift);

        // Types and counts are paired by index, so the count array must be at least as long as the
        // type array.
        for (int i = 0; i < itemTypeArr.Length; i++)
        {
            SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
        }

        SingletonBase<PlayerData>.Instance.SetMonthCardGiftRewardsState(true);

        CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Reward_MonthCard
            , new string[] { "State", "确认次数", "Level", SingletonBase<PlayerData>.Instance.GetSelectedLevel().ToString() });
    }

}
