using System;
using UnityEngine;

/// <summary>
/// The offer that opens when the player is short of coins, jewels or stamina (礼包界面). It sells
/// the PayType's items (PayJsonData) through PayBuild; after a successful purchase it grants them,
/// closes, and runs the callback, which retries what the player was short for. It is built in the
/// menu and in a level, and reports to the manager of the scene it is in. In a level the player UI
/// pauses the run before opening it, so closing it back onto the player UI resumes the run through
/// the resume countdown.
/// </summary>
public class GiftBox : UIBoxBase
{
    public static GiftBox Instance;

    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh TitleText;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public tk2dSprite CloseBtSprite;

    private PayType payType;
    private Action buySuccessCallBack;

    public override void Init()
    {
        Instance = this;
    }

    public void Show(PayType payType, Action buySuccessCallBack)
    {
        this.payType = payType;
        this.buySuccessCallBack = buySuccessCallBack;
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            UIManager.Instance.Show(UIBoxType.GiftBox);
        }
        else
        {
            GameUIManager.Instance.Show(UIBoxType.GiftBox);
        }
    }

    public override void Show()
    {
        base.Show();
        PayUIConfigurator.PayUIConfig(payType, TitleText, HintText1, HintText2, DescText1, DescText2, goGetBtn, goCancelBtn, CloseBtSprite, SetCancelBtn);
    }

    private void SetCancelBtn(bool state)
    {
        goCancelBtn.SetActive(state);
        goCloseBtn.SetActive(!state);
    }

    public override void Hide()
    {
        base.Hide();
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            UIManager.Instance.Hide(UIBoxType.GiftBox);
        }
        else
        {
            GameUIManager.Instance.Hide(UIBoxType.GiftBox);
            if (GameUIManager.Instance.curBoxType == UIBoxType.GamePlayerUI)
            {
                GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
            }
        }
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void CloseBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    private void CancelBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    private void BuyBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        PayBuild.PayBuildPayManage.Instance.Pay((int)payType, PayCallBack);
    }

    private void PayCallBack(string result)
    {
        // Only the exact string "Success" grants the items.
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        PlayerData.ItemType[] itemTypeArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsTypeArr(payType);
        int[] itemCountArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(payType);
        for (int i = 0; i < itemTypeArr.Length; i++)
        {
            SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
        }
        Hide();
        if (buySuccessCallBack != null)
        {
            buySuccessCallBack();
        }
    }
}
