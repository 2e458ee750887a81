/*
 * Runs a pop-up that offers a permanent double-coin purchase. Show fills the texts through
 * PayUIConfigurator, logs a show event and starts ShowIE, which reveals the parts one after
 * another. Buying calls Pay and hands PayCallBack the result. Only "Success" grants the reward,
 * logs a pay event and closes the box. Every exit path ends in Hide, which stops the entrance and
 * turns its elements back on.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class DoubleCoinBox : UIBoxBase
{
    /// <summary>
    /// Assigned in Init, so it refers to the most recently initialised box.
    /// </summary>
    public static DoubleCoinBox Instance;

    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;

    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public BoxCollider BtnBoxCollider;

    public EasyFontTextMesh TitleText;
    public ParticleSystem GetBtnParticle;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public Transform[] tranGiftItemArr;
    public Transform tranBtnContainer;

    /// <summary>
    /// Kept so RevertShowIE can stop an unfinished entrance.
    /// </summary>
    private Coroutine showCoroutine;

    public override void Init()
    {
        Instance = this;
    }
    public override void Show()
    {
        base.Show();
        // SetCancelBtn is passed as a delegate for choosing the button layout.
        PayUIConfigurator.PayUIConfig(PayType.DoubleCoinGift, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_DoubleCoin, GiftEventType.Show);
        // The handle is stored so RevertShowIE can stop an entrance that is still running.
        showCoroutine = StartCoroutine(ShowIE());
    }

    /// <summary>
    /// true places Get and Cancel side by side at x=80 and x=-80 and turns the particle off. false
    /// centres Get at x=0, shows Close instead and turns the particle on.
    /// </summary>
    void SetCancelBtn(bool state)
    {
        if (state)
        {
            goCancelBtn.SetActive(true);
            goCloseBtn.SetActive(false);
            goGetBtn.transform.localPosition=new Vector3(80,0,0);
            goCancelBtn.transform.localPosition=new Vector3(-80,0,0);
            GetBtnParticle.gameObject.SetActive(false);
        }
        else
        {
            goCancelBtn.SetActive(false);
            goCloseBtn.SetActive(true);
            goGetBtn.transform.localPosition=new Vector3(0,0,0);
            GetBtnParticle.gameObject.SetActive(true);
        }
    }

    public override void Hide()
    {
        // Re-enables the title, gift items and button container, so they are visible again before
        // ShowIE hides them on the next Show.
        RevertShowIE();
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.DoubleCoinBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
    void CloseBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
    void CancelBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    void BuyBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        // The click event is logged as soon as Pay is called, whatever the payment result.
        PayBuild.PayBuildPayManage.Instance.Pay(2, PayCallBack);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_DoubleCoin, GiftEventType.Click);
    }
    void PayCallBack(string result)
    {     
        // For any other result the box stays open and nothing is granted.
        if (result.CompareTo("Success")!=0)
        {
            return;
        }

        SingletonBase<PlayerData>.Instance.SetForeverDoubleCoin();
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_DoubleCoin, GiftEventType.Pay);
        Hide();
    }

    /// <summary>
    /// Timeline: the title appears at 0.1s and the hint and first description at 0.15s. Each gift
    /// item then takes 0.15s to appear, bounce from 0.2 to full scale over 0.8s and show the
    /// buttons. With three items, the buttons appear at 0.35s and the last item at 0.6s.
    /// </summary>
    IEnumerator ShowIE()
    {
        TitleText.gameObject.SetActive(false);
        DescText1.gameObject.SetActive(false);
        DescText2.gameObject.SetActive(false);
        HintText1.gameObject.SetActive(false);
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(false);
            tranGiftItemArr[i].localScale = Vector3.one * 0.2f;
        }
        tranBtnContainer.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        TitleText.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        HintText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetHintText1ActiveState(PayType.DoubleCoinGift));
        DescText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText1ActiveState(PayType.DoubleCoinGift));
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            tranGiftItemArr[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            tranGiftItemArr[i].DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBounce);
            // Set again on every pass of the loop, so the result matches the config once the first
            // item appears.
            DescText2.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetDescText2ActiveState(PayType.DoubleCoinGift));
            yield return new WaitForSeconds(0.05f);
            tranBtnContainer.gameObject.SetActive(true);
        }
    }

    void RevertShowIE()
    {
        StopCoroutine(showCoroutine);
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(true);
        }
        tranBtnContainer.gameObject.SetActive(true);
        TitleText.gameObject.SetActive(true);

    }
}
