/*
 * Shows a purchasable reward gift for the RewardsGift5Stars pay type and grants its items after a
 * successful payment. Init fills item icons and counts from PayJsonData. Show lets
 * PayUIConfigurator lay out texts and buttons, calling back into SetCancelBtn, and then starts
 * ShowIE, which reveals the title, texts, items and buttons in timed steps. The Get button starts
 * a payment whose callback adds the items to PlayerData and hides the box. Close, Cancel and Back
 * only hide it, and Hide ends the reveal through RevertShowIE using the coroutine stored by Show.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FiveStarGiftBox : UIBoxBase
{
    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;

    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public BoxCollider BtnBoxCollider;
    public EasyFontTextMesh TitleText;
    public ParticleSystem GetBtnParticle;
    /// <summary>
    /// Filled by index from the gift's icon names, so it needs at least as many entries as the gift
    /// has items. CountTextArr is filled the same way.
    /// </summary>
    public tk2dSprite[] IconSpriteArr;
    public tk2dTextMesh[] CountTextArr;
    /// <summary>
    /// Roots of the item visuals that ShowIE hides, halves in size and then pops in one by one.
    /// </summary>
    public Transform[] tranGiftItemArr;

    public Transform tranBtnContainer;

    /// <summary>
    /// Kept so RevertShowIE can stop an unfinished entrance.
    /// </summary>
    private Coroutine showCoroutine;




    public override void Init()
    {
        TitleText.text = SingletonBase<PayJsonData>.Instance.GetGiftTitle(PayType.RewardsGift5Stars);

        // Icon names and counts are parallel arrays: index i of one belongs with index i of the
        // other.
        string[] iconNameArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsIconArr(PayType.RewardsGift5Stars);
        int[] countArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(PayType.RewardsGift5Stars);

        for (int i = 0; i < iconNameArr.Length; i++)
        {
            IconSpriteArr[i].SetSprite(iconNameArr[i]);
            // A count of 3 is shown as X3.
            CountTextArr[i].text = "X" + countArr[i].ToString();
        }

    }


    public override void Show()
    {
        base.Show();
        // SetCancelBtn is passed in as a callback, so PayUIConfigurator decides for this pay type
        // which button layout applies.
        PayUIConfigurator.PayUIConfig(PayType.RewardsGift5Stars, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn,
            CloseBtSprite, SetCancelBtn);

        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_PassGift, GiftEventType.Show, new string[0]);

        // The handle is kept so Hide can stop the reveal partway through.
        showCoroutine = StartCoroutine(ShowIE());
    }

    /// <summary>
    /// With true, Cancel is placed at x = -80 and Get at x = 80, and Close and the Get particle are
    /// hidden. With false, Get is centred at x = 0, Close and the particle are shown, and Cancel is
    /// only deactivated.
    /// </summary>
    void SetCancelBtn(bool state)
    {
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

        if (HintText2 != null)
        {
            HintText2.SetColor(Color.white);
            // Each 0-255 component is divided by 255 to get Unity's 0-1 range.
            HintText2.OutlineColor = new Color(209 / 255.0f, 87 / 255.0f, 39 / 255.0f, 1);

        }
    }

    public override void Hide()
    {
        base.Hide();

        UIManager.Instance.Hide(UIBoxType.FiveStarGiftBox);

        // Runs after hiding, so a box closed mid-reveal still ends with its items, buttons and
        // title active.
        RevertShowIE();
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    void GetOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        // Passes payment id 9. Nothing is granted here; only GetGiftPayCallBack adds items. The
        // click event is sent right after the request is made.
        PayBuild.PayBuildPayManage.Instance.Pay(9, GetGiftPayCallBack);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_PassGift, GiftEventType.Click, new string[0]);
    }

    void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);

        Hide();
    }

    void CancelOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        Hide();
    }

    void GetGiftPayCallBack(string result)
    {
        // Only a result equal to "Success" grants items and closes the box. Any other string
        // leaves the box open with nothing added.
        if (result.CompareTo("Success") == 0)
        {
            // Types and counts are read again from PayJsonData and paired by index.
            PlayerData.ItemType[] itemTypeArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsTypeArr(PayType.RewardsGift5Stars);
            int[] itemCountArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(PayType.RewardsGift5Stars);

            for (int i = 0; i < itemTypeArr.Length; i++)
            {
                SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
            }

            CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_PassGift, GiftEventType.Pay, new string[0]);


            Hide();
        }
    }

    /// <summary>
    /// Timing: everything is hidden at 0 s and the title shows at 0.05 s. HintText1 and DescText1
    /// show at 0.1 s if PayJsonData enables them. Item 0 then appears at 0.2 s and starts bouncing
    /// at 0.25 s, and item 1 follows at 0.3 s and 0.35 s.
    /// </summary>
    IEnumerator ShowIE()
    {
        TitleText.gameObject.SetActive(false);
        DescText1.gameObject.SetActive(false);
        DescText2.gameObject.SetActive(false);
        HintText1.gameObject.SetActive(false);

        for (int i = 0; i < this.tranGiftItemArr.Length; i++)
        {
            this.tranGiftItemArr[i].gameObject.SetActive(false);
            // Items start at half size so DOScale can bounce them up to full size.
            this.tranGiftItemArr[i].localScale = Vector3.one * 0.5f;
        }
        tranBtnContainer.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.05f);
        TitleText.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);

        HintText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetHintText1ActiveState(PayType.RewardsGift5Stars));
        DescText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText1ActiveState(PayType.RewardsGift5Stars));
        yield return new WaitForSeconds(0.05f);

        for (int i = 0; i < this.tranGiftItemArr.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            this.tranGiftItemArr[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            // Each item's bounce is 0.2 s shorter than the one before: 1 s, 0.8 s, then 0.6 s.
            this.tranGiftItemArr[i].DOScale(Vector3.one, 1 - i * 0.2f).SetEase(Ease.OutBounce);
            // DescText2 and the buttons appear together with the second item. If there are fewer
            // than two items, this coroutine never shows them.
            if (i == 1)
            {
                DescText2.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText2ActiveState(PayType.RewardsGift5Stars));
                tranBtnContainer.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Restores only items, buttons and title. Hint and description texts stay as the reveal left
    /// them, and tweens already started keep running.
    /// </summary>
    void RevertShowIE()
    {
        StopCoroutine(showCoroutine);

        for (int i = 0; i < this.tranGiftItemArr.Length; i++)
        {
            this.tranGiftItemArr[i].gameObject.SetActive(true);
        }
        tranBtnContainer.gameObject.SetActive(true);

        TitleText.gameObject.SetActive(true);
    }

}
