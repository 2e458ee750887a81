/*
 * Shows the end-of-level reward popup and steps through the awards a finished level offers. Show
 * works out which of three paid bags (B, A, normal) the selected level qualifies for and sets a
 * has/shown flag pair for each. InitData then fills the popup with either a star award parsed from
 * LevelData or the next unshown paid bag. The get button opens the item list through
 * ShowAwardList, straight away for star awards and after a successful payment for paid bags, and
 * the list's timer then calls CheckGift. CheckGift, which the close and cancel buttons also call,
 * loads the next pending paid bag or, once every bag counts as shown, marks the last award and
 * hides the box.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using PayBuild;
using UnityEngine;

/// <summary>
/// 游戏奖励界面
/// </summary>
public class GameRewardBox : UIBoxBase
{
    /// <summary>
    /// Set by Init, which GameUIManager calls after spawning this box.
    /// </summary>
    public static GameRewardBox Instance;
    public Transform ContentTran;

    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh TitleText;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh PayBtText;

    public tk2dSprite CloseBtSprite;
    public tk2dSprite GiftIconSprite;

    public BoxCollider GetBtnCollider;

    private int curLevel;
    /// <summary>
    /// Kept from InitData for the early return in CheckGift.
    /// </summary>
    private int curStarCount;

    #region 礼包显示

    /// <summary>
    /// For each bag, the has flag marks that the level offers it and the bHasShowed flag marks that
    /// it has been used. Show always sets the shown flag to the opposite of the has flag, so a bag
    /// the level does not offer already counts as shown in CheckGift's all-shown test.
    /// </summary>
    private bool bHasShowedATypeBag;
    private bool hasATypeBag;

    private bool bHasShowedBTypeBag;
    private bool hasBTypeBag;

    private bool bHasShowedNormalBag;
    private bool hasNormalBag;

    #endregion

    /// <summary>
    /// Bag picked by the latest MiZhang InitData; read by the get button, the payment callback and
    /// ShowAwardList.
    /// </summary>
    private PayType payType;

    private AwardType CurAwardType;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Blink);
        // Kept in curLevel for ShowAwardList and the payment callback; InitData reads the selected
        // level again itself.
        curLevel = PlayerData.Instance.GetSelectedLevel();

        #region 判断礼包状态

        // The flags are reset on every Show, so each opening can offer every qualifying bag again.
        if (PlatformSetting.Instance.IsBTypeBag && GlobalConst.IsBBagLevel(curLevel))
        {
            hasBTypeBag = true;
            bHasShowedBTypeBag = false;
        }
        else
        {
            hasBTypeBag = false;
            bHasShowedBTypeBag = true;
        }

        if (PlatformSetting.Instance.IsATypeBag && GlobalConst.IsABagLevel(curLevel))
        {
            hasATypeBag = true;
            bHasShowedATypeBag = false;
        }
        else
        {
            hasATypeBag = false;
            bHasShowedATypeBag = true;
        }

        if (LevelData.Instance.GetIsShowEndLevelGfit(curLevel))
        {
            hasNormalBag = true;
            bHasShowedNormalBag = false;
        }
        else
        {
            hasNormalBag = false;
            bHasShowedNormalBag = true;
        }

        #endregion
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        // Setting preBoxType before GameUIManager.Hide makes the manager restore ScoreBox as the
        // current box, whichever box was current when this one opened.
        preBoxType = UIBoxType.ScoreBox;
        GameUIManager.Instance.Hide(UIBoxType.GameRewardBox);
    }

    /// <summary>
    /// 返回逻辑
    /// </summary>
    public override void Back()
    {
        // The back key only plays a click; it does not close the popup.
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
    }

    /// <summary>
    /// 初始化数据 奖励信息
    /// </summary>
    /// <param name="awardType"></param>
    /// <param name="curStarCount"></param>
    public void InitData(AwardType awardType, int curStarCount)
    {
        CurAwardType = awardType;
        this.curStarCount = curStarCount;
        string awardListStr = string.Empty;
        if (awardType != AwardType.MiZhang)
        {
            // The enum value of awardType serves as the star index into the level's award data;
            // for MiZhang awardListStr stays empty.
            string s = LevelData.Instance.GetLevelAwardStarStr((int) awardType,
                PlayerData.Instance.GetSelectedLevel());
            // Entries are separated by '|' and their fields by '='; field 0 is the item name and
            // field 3 the count. int.Parse throws on a non-integer count, and an entry with fewer
            // than four fields throws IndexOutOfRangeException. Two entries named N1 with count
            // 100 and N2 with count 3 give "100N1、3N2".
            string[] arr = s.Split('|');
            for (int i = 0; i < arr.Length; i++)
            {
                string[] temp = arr[i].Split('=');
                var itemName = temp[0];
                var count = int.Parse(temp[3]);
                awardListStr += count + itemName;
                if (i < arr.Length - 1)
                {
                    awardListStr += "、";
                }
            }
        }


        switch (awardType)
        {
            case AwardType.OneStarAward:
                // SetCancelBtn(false) turns the close button on while centering the get button, so
                // the next line has to run after it to hide close again and leave the get button
                // as the only choice.
                SetCancelBtn(false);
                goCloseBtn.SetActive(false);
                GiftIconSprite.SetSprite("giftbox_star1");
                TitleText.text = "一星奖励";
                PayBtText.text = "立即领取";
                HintText1.text = "一星礼包，打开时获得" + awardListStr;
                HintText2.text = "“首次”一星通关领取，只可领取一次";
                break;
            case AwardType.TwoStarAward:
                SetCancelBtn(false);
                goCloseBtn.SetActive(false);
                GiftIconSprite.SetSprite("giftbox_star2");
                TitleText.text = "二星奖励";
                PayBtText.text = "立即领取";
                HintText1.text = "二星礼包，打开时获得" + awardListStr;
                HintText2.text = "“首次”二星通关领取，只可领取一次";
                break;
            case AwardType.ThreeStarAward:
                SetCancelBtn(false);
                goCloseBtn.SetActive(false);
                GiftIconSprite.SetSprite("giftbox_star3");
                TitleText.text = "三星奖励";
                PayBtText.text = "立即领取";
                HintText1.text = "三星礼包，打开时获得" + awardListStr;
                HintText2.text = "“首次”三星通关领取，只可领取一次";
                break;
            case AwardType.MiZhang:
                GiftIconSprite.SetSprite("giftbox_pay");

                #region 礼包显示设置

                // Takes the first pending bag in the order B, A, normal and marks it shown, so
                // each call moves on to the next one. If none is pending, payType and HintText2
                // keep whatever they held before.
                if (hasBTypeBag && !bHasShowedBTypeBag)
                {
                    //300钻石,5护盾,5超能
                    bHasShowedBTypeBag = true;
                    payType = PayType.RewardsGift5Stars;
                    HintText2.text = "300钻石，5护盾，5超能";
                }
                else if (hasATypeBag && !bHasShowedATypeBag)
                {
                    //20000金币,3护盾,3超能
                    bHasShowedATypeBag = true;
                    payType = PayType.RewardsGift4Stars;
                    HintText2.text = "20000金币，3护盾，3超能";
                }
                else if (hasNormalBag && !bHasShowedNormalBag)
                {
                    //3磁铁,3护盾,3超能
                    bHasShowedNormalBag = true;
                    payType = PayType.RewardsGift3Stars;
                    HintText2.text = "3磁铁，3护盾，3超能";
                }

                #endregion

                TitleText.text = PayJsonData.Instance.GetGiftTitle(payType);

                PayUIConfigurator.PayUIConfig(payType, TitleText, HintText1, null, null, null,
                    goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);

                // Logs a show event for the chosen bag; any other payType sends nothing.
                switch (payType)
                {
                    case PayType.RewardsGift5Stars:
                        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_PassGift, GiftEventType.Show);
                        break;
                    case PayType.RewardsGift4Stars:
                        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_FourStarGift, GiftEventType.Show);
                        break;
                    case PayType.RewardsGift3Stars:
                        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_ThreeStarGift, GiftEventType.Show);
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// 设置取消按钮样式
    /// </summary>
    /// <param name="state"></param>
    private void SetCancelBtn(bool state)
    {
        // With true, cancel and get sit side by side and close is hidden. With false, cancel is
        // hidden, close is shown and an enlarged get button is centered. Both then give the two
        // hints the same white 12-size styling and make HintText2 visible.
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);

            goCancelBtn.transform.localPosition = new Vector3(-70, -130, 0);
            goGetBtn.transform.localPosition = new Vector3(70, -128, 0);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);

            goGetBtn.transform.localPosition = new Vector3(0, -130, 0);
            goGetBtn.GetComponentInChildren<tk2dSprite>().SetSprite("btn_blue");
            goGetBtn.GetComponentInChildren<tk2dSprite>().transform.localPosition = Vector3.one;
            goGetBtn.GetComponentInChildren<tk2dSprite>().scale = Vector3.one * 1.1f;

            goGetBtn.GetComponentInChildren<EasyFontTextMesh>().FontSize = 30;
            goGetBtn.GetComponentInChildren<EasyFontTextMesh>().Size = 30;
        }

        HintText1.FontColorTop = Color.white;
        HintText1.FontColorBottom = Color.white;
        HintText1.Size = 12;
        HintText1.FontSize = 12;
        // The outline colour is written as 0–255 channel values divided by 255.
        HintText1.OutlineColor = new Color(209f / 255, 87f / 255, 39f / 255, 1);

        HintText2.gameObject.SetActive(true);
        HintText2.FontColorTop = Color.white;
        HintText2.FontColorBottom = Color.white;
        HintText2.Size = 12;
        HintText2.FontSize = 12;
        HintText2.OutlineColor = new Color(209f / 255, 87f / 255, 39f / 255, 1);
    }

    /// <summary>
    /// 显示 礼包内容
    /// </summary>
    /// <param name="level"></param>
    public void ShowAwardList(int level)
    {
        // The hide timer is started by name, and StopCoroutine with a string stops only coroutines
        // started that way. A rerun therefore cancels the earlier timer instead of letting it hide
        // the new list early.
        StopCoroutine("HideAwardListIE");
        ContentTran.localScale = Vector3.zero;
        GiftIconSprite.gameObject.SetActive(false);
        ContentTran.gameObject.SetActive(true);
        ContentTran.DOScale(Vector3.one, 0.5f);
        // The get button cannot be clicked until the list is hidden again.
        GetBtnCollider.enabled = false;

        string rewardStr;
        string[] arr;
        string imageName, count;

        // Paid bags read their contents by payType, and star awards read the level's star string;
        // both use the same '|' and '=' format as InitData.
        if (CurAwardType == AwardType.MiZhang)
        {
            rewardStr = LevelData.Instance.GetLevelGiftStr(payType);
            arr = rewardStr.Split('|');
        }
        else
        {
            rewardStr = LevelData.Instance.GetLevelAwardStarStr((int) CurAwardType, level);
            arr = rewardStr.Split('|');
        }

        for (int i = 0; i < arr.Length; i++)
        {
            // Field 2 is the sprite name and field 3 the count. Entry i fills child Reward(i+1),
            // so the layout takes one to three entries.
            string[] temp = arr[i].Split('=');
            imageName = temp[2];
            count = temp[3];
            var icon = ContentTran.Find("Reward" + (i + 1)).Find("IconSprite").GetComponent<tk2dSprite>();
            icon.SetSprite(imageName);
            // The scale is set on every branch because the slots are reused between calls and
            // would otherwise keep an earlier scale. The five named sprites shrink to half,
            // "golden" grows to 1.3, and all others use 1.
            if (imageName.CompareTo("jin_qi_xi") == 0 ||
                imageName.CompareTo("huo_qi_xi") == 0 ||
                imageName.CompareTo("di_qi_xi") == 0 ||
                imageName.CompareTo("feng_qi_xi") == 0 ||
                imageName.CompareTo("guang_qi_xi") == 0)
            {
                icon.scale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else if (imageName.CompareTo("golden") == 0)
            {
                icon.scale = new Vector3(1.3f, 1.3f, 1.3f);
            }
            else if (imageName.CompareTo("jewel_1") == 0 ||
                     imageName.CompareTo("jewel_2") == 0 ||
                     imageName.CompareTo("jewel_3") == 0 ||
                     imageName.CompareTo("jewel_4") == 0)
            {
                icon.scale = new Vector3(1f, 1f, 1f);
            }
            else if (imageName.CompareTo("magnet") == 0 ||
                     imageName.CompareTo("protect_shield") == 0 ||
                     imageName.CompareTo("must_kill") == 0 ||
                     imageName.CompareTo("aircraft") == 0)
            {
                icon.scale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                icon.scale = new Vector3(1f, 1f, 1f);
            }

            ContentTran.Find("Reward" + (i + 1)).Find("CountText").GetComponent<tk2dTextMesh>().text = "X" + count;
        }

        switch (arr.Length)
        {
            case 1:
                ContentTran.Find("Reward1").localPosition = new Vector3(0f, 0f, 0f);
                break;
            case 2:
                ContentTran.Find("Reward1").localPosition = new Vector3(-60f, 0f, 0f);
                ContentTran.Find("Reward2").localPosition = new Vector3(60f, 0f, 0f);
                break;
            case 3:
                ContentTran.Find("Reward1").localPosition = new Vector3(-100f, 0f, 0f);
                ContentTran.Find("Reward2").localPosition = new Vector3(0f, 0f, 0f);
                ContentTran.Find("Reward3").localPosition = new Vector3(100f, 0f, 0f);
                break;
        }

        for (int i = 1; i < arr.Length + 1; i++)
        {
            ContentTran.Find("Reward" + i).gameObject.SetActive(true);
        }

        // Slots after the last entry, up to Reward3, are hidden; for example, two entries hide
        // only Reward3.
        for (int i = arr.Length + 1; i < 4; i++)
        {
            ContentTran.Find("Reward" + i).gameObject.SetActive(false);
        }

        StartCoroutine("HideAwardListIE");
    }

    /// <summary>
    /// 隐藏礼包
    /// </summary>
    /// <returns></returns>
    IEnumerator HideAwardListIE()
    {
        // WaitForSeconds counts scaled time, so the list stays up longer while Time.timeScale is
        // below 1 and does not close while it is 0.
        yield return new WaitForSeconds(1.5f);
        GiftIconSprite.gameObject.SetActive(true);
        ContentTran.gameObject.SetActive(false);
        GetBtnCollider.enabled = true;
        // Tells ScoreBox an award was taken before CheckGift may load another bag or hide this
        // box.
        ScoreBox.Instance.isGetAward = true;
        CheckGift();
    }

    /// <summary>
    /// 隐藏按钮点击
    /// </summary>
    private void HideBtnOnClick()
    {
        // Closes the list at once and cancels the timer so its tail does not repeat these steps.
        StopCoroutine("HideAwardListIE");
        GiftIconSprite.gameObject.SetActive(true);
        ContentTran.gameObject.SetActive(false);
        GetBtnCollider.enabled = true;
        ScoreBox.Instance.isGetAward = true;
        CheckGift();
    }

    /// <summary>
    /// 检测礼包
    /// </summary>
    private void CheckGift()
    {
        // Returns while the award's enum value is below the star count, and the box stays as it
        // is.
        if ((int) CurAwardType < curStarCount)
        {
            return;
        }

        // With all three flags set, the checks after Hide find nothing pending, so nothing is
        // reloaded.
        if (bHasShowedBTypeBag && bHasShowedATypeBag && bHasShowedNormalBag)
        {
            ScoreBox.Instance.IsTheLastAward = true;
            Hide();
        }

        if (CurAwardType != AwardType.MiZhang)
        {
            return;
        }

        // A MiZhang reload lets InitData pick the next pending bag. For example, with A and normal
        // offered and B not, the first MiZhang InitData takes A. The normal check below then loads
        // normal, and the next CheckGift finds all shown and hides the box.
        if (hasATypeBag && !bHasShowedATypeBag)
        {
            InitData(AwardType.MiZhang, curStarCount);
            return;
        }

        if (hasNormalBag && !bHasShowedNormalBag)
        {
            InitData(AwardType.MiZhang, curStarCount);
            return;
        }
    }

    #region Button

    private void CloseBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        CheckGift();
    }

    private void CancelBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        CheckGift();
    }

    private void GetBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        if (CurAwardType == AwardType.MiZhang)
        {
            // The outcome arrives in BuyMiZhangCallBack; only the three-star bag also logs a
            // click.
            PayBuildPayManage.Instance.Pay((int) payType, BuyMiZhangCallBack);
            switch (payType)
            {
                case PayType.RewardsGift3Stars:
                    CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_ThreeStarGift, GiftEventType.Click);
                    break;
            }
        }
        else
        {
            // Star awards need no payment, so the list opens right away.
            ShowAwardList(curLevel);
        }
    }

    private void BuyMiZhangCallBack(string result)
    {
        // Any other result does nothing, and the popup stays open with its buttons.
        if (result.CompareTo("Success") == 0)
        {
            switch (payType)
            {
                case PayType.LevelGift:
                    CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_PassGift, GiftEventType.Pay);

                    PlayerData.Instance.SetLevelMiZhangState(curLevel, true);
                    break;
            }

            // The two arrays are paired by index and the loop runs over itemsType, so the counts
            // array must be at least as long.
            PlayerData.ItemType[] itemsType = PayJsonData.Instance.GetGiftItemsTypeArr(payType);
            int[] itemsCounts = PayJsonData.Instance.GetGiftItemsCountsArr(payType);
            for (int i = 0; i < itemsType.Length; i++)
            {
                PlayerData.Instance.AddItemNum(itemsType[i], itemsCounts[i]);
            }

            ShowAwardList(curLevel);
        }
    }

    #endregion
}
