/*
 * Shows a purchase dialog for a character gift pack and grants the pack's characters when payment
 * succeeds. Show lets PayUIConfigurator fill the texts and buttons, using SetCancelBtn as its
 * callback for the button layout, then starts a staged reveal coroutine. The buy button requests
 * payment and hands PayCallBack the result string. On success, PayCallBack adds a state entry for
 * each model group the player lacks. Every exit path goes through Hide, which first stops and
 * undoes the reveal before closing through UIManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 角色礼包礼盒控制器
/// </summary>
public class CharactersGiftBoxControl : UIBoxBase
{
    //static 静态
    public static CharactersGiftBoxControl Instance;
    #region 组件

    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public EasyFontTextMesh TitleText;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public BoxCollider BtnBoxCollider;
    public ParticleSystem GetBtnParticle;
    public Transform[] tranGiftItemArr;
    public Transform tranBtnContainer;


    #endregion

    private Coroutine showCoroutine;

    /// <summary>
    /// Sets the static Instance so other code can reach this box, and sets the title once when the
    /// box is first created.
    /// </summary>
    public override void Init()
    {
        //static 静态
        Instance = this;
        //首次创建界面的各种显示开始设置
        TitleText.text = SingletonBase<PayJsonData>.Instance.GetGiftTitle(PayType.CharactersGift);
    }
    public override void Show()
    {
        base.Show();
        PayUIConfigurator.PayUIConfig(PayType.CharactersGift, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
        //发送事件
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_CharactersGift, GiftEventType.Show);
        // The handle is kept so RevertShowIE can stop the reveal if the box is hidden
        // mid-animation.
        showCoroutine = StartCoroutine(ShowIE());
    }
    /// <summary>
    /// True places Get and Cancel side by side at x = 80 and -80 and hides the close button and Get
    /// particle; false centres Get and shows close and the particle.
    /// </summary>
    private void SetCancelBtn(bool state)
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
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hide()
    {
        // Stopping the reveal first keeps it from switching objects on or off after the box has
        // closed.
        RevertShowIE();
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.CharactersGiftBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void PayCallBack(string result)
    {
        // Any result other than "Success" returns here, so nothing is granted and the box stays
        // open.
        if (result.CompareTo("Success") != 0) { return; }

        int maxPlayer = ModelData.Instance.GetDataRow();
        // Integer division gives the number of model groups, for example 12 rows gives 2 and fewer
        // than 5 rows gives 0, so the loop below is skipped.
        int maxPlayerValue = (int)(maxPlayer / 5);
        int[] getModelState = SingletonBase<PlayerData>.Instance.GetModelState();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);

        Hide();

        // Group numbers are stored as state / 100, so a state of 201 marks group 2 as owned; a
        // missing group i is added as i * 100 + 1.
        for (int i = 1; i <= maxPlayerValue; ++i)
        {
            bool isExit = false;
            for (int j = 0; j < getModelState.Length; j++)
            {
                if (getModelState[j] / 100 == i)
                {
                    isExit = true;
                }
            }
            if (isExit == false)
            {
                SingletonBase<PlayerData>.Instance.UpdateModelState(i * 100 + 1);
            }
            CharacterSelectBox.Instance.aoteJiazhuBtn.gameObject.SetActive(false);
        }
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_CharactersGift, GiftEventType.Pay);
    }

    private void CancelBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();

    }
    private void CloseBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    private void BuyBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PayBuild.PayBuildPayManage.Instance.Pay(11, PayCallBack);
        CollectInfoEvent.SendGiftEvent(CollectInfoEvent.EventType.Gift_CharactersGift, GiftEventType.Click);
    }

    #region 动画

    /// <summary>
    /// For example, with 4 items the first starts growing from 0.2 to full scale at 0.15 s and the
    /// last at 0.45 s, each over 0.8 s with a bounce, and the hint appears at 0.55 s.
    /// </summary>
    private IEnumerator ShowIE()
    {
        TitleText.gameObject.SetActive(false);
        HintText1.gameObject.SetActive(false);
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(false);
            tranGiftItemArr[i].localScale = Vector3.one * 0.2f;
        }
        tranBtnContainer.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.05f);
        tranBtnContainer.gameObject.SetActive(true);
        TitleText.gameObject.SetActive(true);

        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            tranGiftItemArr[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            tranGiftItemArr[i].DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBounce);

        }

        yield return new WaitForSeconds(0.1f);
        // Whether the hint shows is read from the pay config, not fixed here.
        HintText1.gameObject.SetActive(SingletonBase<PayJsonData>.Instance.GetHintText1ActiveState(PayType.CharactersGift));
    }

    /// <summary>
    /// 还原展示动画
    /// </summary>
    private void RevertShowIE()
    {
        // The coroutine may have finished or never started, so the handle is checked and cleared
        // to keep a second Hide harmless.
        if (showCoroutine != null)
        {
            StopCoroutine(showCoroutine);
            showCoroutine = null;
        }
        // Items, buttons and title are turned back on in case the reveal was stopped while they
        // were hidden; scale and the hint text are not reset here.
        for (int i = 0; i < tranGiftItemArr.Length; i++)
        {
            tranGiftItemArr[i].gameObject.SetActive(true);
        }
        tranBtnContainer.gameObject.SetActive(true);
        TitleText.gameObject.SetActive(true);
    }

    #endregion 动画
}
