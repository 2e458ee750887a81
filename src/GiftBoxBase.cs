using System;
using UnityEngine;

/// <summary>
/// The pay flow that GiftBox and LevelGiftBox share. Show lays the popup out for payType
/// (PayUIConfigurator); the buy button pays through PayBuild, and only a "Success" answer grants
/// the PayType's items (PayJsonData), closes the box and runs buySuccessCallBack, which the
/// subclass's own Show sets with payType. The free level gift is no payment: the button grants it
/// at once. The button handlers are protected so that a lookup on the subclass finds them.
/// </summary>
public class GiftBoxBase : UIBoxBase
{
    public GameObject goCancelBtn;
    public GameObject goCloseBtn;
    public GameObject goGetBtn;
    public EasyFontTextMesh TitleText;
    public EasyFontTextMesh HintText1;
    public EasyFontTextMesh HintText2;
    public EasyFontTextMesh DescText1;
    public EasyFontTextMesh DescText2;
    public tk2dSprite CloseBtSprite;

    protected PayType payType;
    protected Action buySuccessCallBack;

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

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    protected void CloseBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }

    protected void CancelBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    protected void BuyBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        if (payType == PayType.FreeLevelGift)
        {
            Grant();
            return;
        }
        PayBuild.PayBuildPayManage.Instance.Pay((int)payType, PayCallBack);
    }

    protected virtual void PayCallBack(string result)
    {
        // Only the exact string "Success" grants the items.
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        Grant();
    }

    void Grant()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        PlayerData.ItemType[] itemTypeArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsTypeArr(payType);
        int[] itemCountArr = SingletonBase<PayJsonData>.Instance.GetGiftItemsCountsArr(payType);
        for (int i = 0; i < itemTypeArr.Length; i++)
        {
            SingletonBase<PlayerData>.Instance.AddItemNum(itemTypeArr[i], itemCountArr[i]);
        }
        Hide();
        buySuccessCallBack();
    }
}
