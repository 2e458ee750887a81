/*
 * Runs the discount gift popup. Init fills the title, item icons and counts from PayJsonData and
 * lays out up to three item slots. Show applies the pay UI configuration, reports the show event
 * and starts the staged entrance coroutine. The get button requests a payment whose callback
 * grants the items and closes the box; close, cancel and Back just close it. Hide may open a
 * follow-up offer or guide, then stops the entrance and forces its elements visible, so it relies
 * on Show having started the coroutine.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PayBuild;

public class DiscountGiftBox : UIBoxBase
{
    public GameObject goCancelBtn;  //取消按钮
    public GameObject goCloseBtn;   //跳过按钮
    public GameObject goGetBtn;     //领取按钮
    public EasyFontTextMesh HintText1; //滑过提示文字
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;  //文字内容
    public EasyFontTextMesh DescText2;
    public EasyFontTextMesh PayBtText;  //按钮文本
    public tk2dSprite CloseBtSprite;    //按钮精灵
    public BoxCollider BtnBoxCollider;  //碰撞范围
    public EasyFontTextMesh TitleText;  //标题
    public ParticleSystem GetBtnParticle; //按钮动画
    public Transform[] giftTranArr;  //礼物的位置数组
    public tk2dSprite[] IconSpriteArr; //Icon精灵
    public tk2dTextMesh[] CountTextArr; //数量
    public Transform[] tranGiftItemArr;   //礼物物体的位置数组
    public Transform tranBtnContainer;  //按钮所在的框的位置

    /// <summary>
    /// Kept so RevertShowIE can stop an unfinished entrance.
    /// </summary>
    private Coroutine showCoroutine;

    public override void Init()
    {
        TitleText.text = PayJsonData.Instance.GetGiftTitle(PayType.DiscountGift);    //设置标题

        //设置礼包物体
        string[] iconSpriteNameArr = PayJsonData.Instance.GetGiftItemsIconArr(PayType.DiscountGift);
        int[] giftItemCountArr = PayJsonData.Instance.GetGiftItemsCountsArr(PayType.DiscountGift);

        // Icon, count text and slot arrays are indexed by item position, so each needs at least as
        // many entries as the icon list; a count of 5 displays as "X5".
        for (int i = 0; i < iconSpriteNameArr.Length; i++)
        {
            IconSpriteArr[i].SetSprite(iconSpriteNameArr[i]);
            CountTextArr[i].text = "X" + giftItemCountArr[i];
        }

        //隐藏物体
        for (int i = iconSpriteNameArr.Length; i < 3; i++)
        {
            giftTranArr[i].gameObject.SetActive(false);
        }
        //设置位置
        switch (iconSpriteNameArr.Length)
        {
            case 1:
                giftTranArr[0].localPosition = Vector3.zero;
                break;
            case 2:
                giftTranArr[0].localPosition = new Vector3(-60, 0, 0);
                giftTranArr[1].localPosition = new Vector3(60, 0, 0);
                break;
            case 3:
                giftTranArr[0].localPosition = new Vector3(-100, 0, 0);
                giftTranArr[1].localPosition = Vector3.zero;
                giftTranArr[2].localPosition = new Vector3(100, 0, 0);
                break;
            default:
                break;
        }
    }

    public override void Show()
    {
        base.Show();

        // SetCancelBtn is passed as a callback so the configurator can choose between the
        // two-button and single-button layouts.
        PayUIConfigurator.PayUIConfig(PayType.DiscountGift, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);

        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Show);

        showCoroutine = StartCoroutine(ShowIE());
    }

    /// <summary>
    /// 设置右边的按钮
    /// </summary>
    private void SetCancelBtn(bool state)
    {
        // True places get and cancel side by side at 80 and -80 and hides the close button and
        // particle; false centers the get button alone and shows the close button and particle.
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);

            goGetBtn.transform.localPosition = new Vector3(80, 0, 0);
            goCancelBtn.transform.localPosition = new Vector3(-80, 0, 0);
            GetBtnParticle.gameObject.SetActive(false);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);

            goGetBtn.transform.localPosition = new Vector3(0, 0, 0);
            GetBtnParticle.gameObject.SetActive(true);
        }
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.DiscountGiftBox);
        // When the level info box is current after closing, the common gift offer comes first if
        // it is enabled and not yet bought; otherwise the level info guide appears only on
        // challenge level 1.
        if (UIManager.Instance.curBoxType == UIBoxType.LevelInfoBox)
        {
            if (PlatformSetting.Instance.IsOpenCommonGiftType && !PlayerData.Instance.GetCommonGiftIsBuy())
            {
                UIManager.Instance.Show(UIBoxType.CommonGift);
            }
            else if (PlayerData.Instance.GetCurrentChallengeLevel() == 1)
            {
                GameGuideBox.Instance.Show(UIGuideType.LevelInfoGuide, GameGuideType.Null);
            }
        }

        // If the box closes mid-entrance, elements the coroutine had not yet revealed would stay
        // hidden; this stops it and turns them on.
        RevertShowIE();
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    /// <summary>
    /// 领取按钮点击事件
    /// </summary>
    private void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The purchase outcome is handled in GetGiftPayCallBack; the click event is sent for every
        // tap, paid or not.
        PayBuildPayManage.Instance.Pay(10, GetGiftPayCallBack);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Click);
    }

    /// <summary>
    /// 退出按钮点击事件
    /// </summary>
    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    /// <summary>
    /// 取消按钮点击事件
    /// </summary>
    private void CancelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    /// <summary>
    /// 领取礼包回调
    /// </summary>
    private void GetGiftPayCallBack(string result)
    {
        // Any result other than exactly "Success" is ignored and the box stays open.
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        //领取奖励
        PlayerData.ItemType[] giftArr = PayJsonData.Instance.GetGiftItemsTypeArr(PayType.DiscountGift);
        int[] giftCountArr = PayJsonData.Instance.GetGiftItemsCountsArr(PayType.DiscountGift);

        // Item types and counts are paired by index, so the type at position 0 receives the count
        // at position 0.
        for (int i = 0; i < giftArr.Length; i++)
        {
            PlayerData.Instance.AddItemNum(giftArr[i], giftCountArr[i]);
        }
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_Discount, GiftEventType.Pay);
        Hide();
    }

    #region 界面出现的动画

    IEnumerator ShowIE()
    {
        TitleText.gameObject.SetActive(false);
        DescText1.gameObject.SetActive(false);
        DescText2.gameObject.SetActive(false);
        HintText1.gameObject.SetActive(false);

        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(false);
            tranGiftItemArr[i].localScale = Vector3.one * 0.5f;
        }
        tranBtnContainer.gameObject.SetActive(false);

        //标题动画
        yield return new WaitForSeconds(0.1f);
        TitleText.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        HintText1.gameObject.SetActive(PayJsonData.Instance.GetHintText1ActiveState(PayType.DiscountGift));
        DescText1.gameObject.SetActive(PayJsonData.Instance.GetDescText1ActiveState(PayType.DiscountGift));

        //礼物动画
        yield return new WaitForSeconds(0.05f);
        // Each item appears after 0.05 s, waits another 0.05 s, then bounces to full size over 1 -
        // i * 0.15 s: 1 s, 0.85 s and 0.7 s for the first three. Reaching the second item also
        // reveals DescText2 and the buttons.
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            tranGiftItemArr[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            tranGiftItemArr[i].DOScale(Vector3.one, 1 - i * 0.15f).SetEase(Ease.OutBounce);

            if (i == 1)
            {
                DescText2.gameObject.SetActive(PayJsonData.Instance.GetDescText2ActiveState(PayType.DiscountGift));
                tranBtnContainer.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 还原动画
    /// </summary>
    void RevertShowIE()
    {
        StopCoroutine(showCoroutine);

        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(true);
        }
        // HintText1, DescText1 and DescText2 are not forced on, since their visibility is chosen
        // by PayJsonData.
        tranBtnContainer.gameObject.SetActive(true);
        TitleText.gameObject.SetActive(true);
    }

    #endregion 界面出现的动画
}
