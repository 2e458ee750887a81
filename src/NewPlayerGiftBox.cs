/*
 * Presents the new-player gift offer. Init fills item icons and counts from the pay configuration.
 * Show applies the pay UI layout and starts a staged reveal coroutine, and the get button starts a
 * payment whose callback grants the items. Hide stops the reveal, turns its elements back on, and
 * on the level info screen chains a discount gift, the common gift or the level guide.
 */
using DG.Tweening;
using PayBuild;
using System;
using System.Collections;
using UnityEngine;

public class NewPlayerGiftBox : UIBoxBase
{
    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh HintText1, HintText2;
    public EasyFontTextMesh DescText1, DescText2;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public tk2dSprite GetBtnSprite;
    public BoxCollider BtnBoxCollider;
    public EasyFontTextMesh TitleText;

    public ParticleSystem GetBtnParticle;

    public tk2dSprite[] IconSpriteArr;
    public tk2dTextMesh[] CountTextArr;

    public Transform[] tranGiftItemArr;
    public Transform tranBtnContainer;

    /// <summary>
    /// Handle of the ShowIE started by Show, which RevertShowIE stops and sets to null.
    /// </summary>
    private Coroutine showRoutine;

    public override void Init()
    {
        TitleText.text = SingletonBase<PayJsonData>.Instance.GetGiftTitle(PayType.NewPlayerGift);

        string[] itemIconArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsIconArr(PayType.NewPlayerGift);
        int[] itemCountArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(PayType.NewPlayerGift);

        // Loops over the icon array, so IconSpriteArr and CountTextArr need at least as many
        // slots, and a count of 3 shows as X3.
        for (int i = 0; i < itemIconArr.Length; i++)
        {
            IconSpriteArr[i].SetSprite(itemIconArr[i]);
            CountTextArr[i].text = "X" + itemCountArr[i];
        }
    }

    public override void Show()
    {
        base.Show();

        // SetCancelBtn is passed as a callback that chooses between the cancel-button layout and
        // the close-button layout.
        PayUIConfigurator.PayUIConfig(PayType.NewPlayerGift,TitleText,HintText1,HintText2,DescText1,DescText2
            , goGetBtn, goCancelBtn, CloseBtSprite,SetCancelBtn);

        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_NewPlayerGift, GiftEventType.Show);

        showRoutine = StartCoroutine(ShowIE());
    }

    private void SetCancelBtn(bool state)
    {
        // With a cancel button, get and cancel sit side by side at x 80 and -80 and the particle
        // effect is hidden. Otherwise get is centred, close replaces cancel and the particle is
        // shown.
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

        UIManager.Instance.Hide(UIBoxType.NewPlayerGiftBox);

        // This is the same chain as the month-card panel, except that the level info guide is
        // shown for any challenge level up to 4.
        if (UIManager.Instance.curBoxType == UIBoxType.LevelInfoBox)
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
            else if (SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel() <= 4)
            {
                GameGuideBox.Instance.Show(UIGuideType.LevelInfoGuide, GameGuideType.Null);
            }
        }


        GetBtnParticle.Stop();
        // Undoing the reveal here means a Hide during the reveal still leaves the items, buttons
        // and title active for the next Show.
        RevertShowIE();
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        Hide();
    }


    private void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // Items are granted only in GetGiftPayCallBack, not here.
        PayBuildPayManage.Instance.Pay(1,GetGiftPayCallBack);

        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_NewPlayerGift, GiftEventType.Click);
    }

    private void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);

        Hide();
    }

    private void CancelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void GetGiftPayCallBack(string result)
    {
        // Any result other than the exact string Success grants nothing and leaves the panel open.
        if (result.CompareTo("Success") != 0)
        {
            return;
        }

        PlayerData.ItemType[] itemTypeArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsTypeArr(PayType.NewPlayerGift);
        int[] itemCountArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(PayType.NewPlayerGift);

        for (int i = 0; i < itemTypeArr.Length;i++)
        {
            SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeArr[i],itemCountArr[i]);
        }

        Hide();

        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_NewPlayerGift, GiftEventType.Pay);

        // Marks the gift as bought and hides the character select entry button for it.
        SingletonBase<PlayerData>.Instance.SetNewPlayerGiftState(true);

        CharacterSelectBox.Instance.newPlayerGiftBtn.SetActive(false);
    }

    private IEnumerator ShowIE()
    {
        // Everything starts hidden with the gift items at half scale, then appears in stages a few
        // hundredths of a second apart.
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

        yield return new WaitForSeconds(0.1f);

        TitleText.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.05f);

        HintText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetHintText1ActiveState(PayType.NewPlayerGift));
        DescText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText1ActiveState(PayType.NewPlayerGift));

        yield return new WaitForSeconds(0.05f);

        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);

            tranGiftItemArr[i].gameObject.SetActive(true);

            yield return new WaitForSeconds(0.05f);

            // Each later item bounces to full size faster: 1 s for the first, 0.8 s for the second
            // and 0.6 s for the third.
            tranGiftItemArr[i].DOScale(Vector3.one, 1f - i * 0.2f).SetEase(Ease.OutBounce);

            // The second description and the buttons appear with the second item, so the buttons
            // show before later items have finished.
            if(i == 1)
            {
                DescText2.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText2ActiveState(PayType.NewPlayerGift));
                tranBtnContainer.gameObject.SetActive(true);
            }
        }
    }

    private void RevertShowIE()
    {
        // Stopping mid-reveal would leave parts hidden, so the items, buttons and title are turned
        // back on, while the hint and description texts stay as ShowIE left them.
        if (showRoutine != null)
        {
            StopCoroutine(showRoutine);
            showRoutine = null;
        }
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(true);
        }

        tranBtnContainer.gameObject.SetActive(true);

        TitleText.gameObject.SetActive(true);
    }
}
