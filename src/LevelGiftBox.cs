using UnityEngine;

/// <summary>
/// The level gift offer (宝箱奖励界面), opened in a run by the gift pickup (GiftBoxProp) and the
/// player UI's gift button. It sells the PayType's items (PayJsonData) through PayBuild; after a
/// successful purchase it grants them, closes and raises the handler (must-kill). In a run it
/// pauses play while open and resumes through the resume countdown when closed. The menu builds
/// it too; it reports to the manager of the scene it is in.
/// </summary>
public class LevelGiftBox : UIBoxBase
{
    public static LevelGiftBox Instance;

    public delegate void GiftBuyEventHandler();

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
    private GiftBuyEventHandler giftBuyEvent;

    public override void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// isAutoPop: the callers pass true only when a paid level gift is picked up in a run; the
    /// box opens the same way either way.
    /// </summary>
    public void Show(PayType payType, GiftBuyEventHandler giftBuyEvent, bool isAutoPop)
    {
        this.payType = payType;
        this.giftBuyEvent = giftBuyEvent;
        if (GlobalConst.SceneName == SceneStyle.UIScene)
        {
            UIManager.Instance.Show(UIBoxType.LevelGiftBox);
        }
        else
        {
            MonoSingletonBase<GameData>.Instance.IsPause = true;
            GameUIManager.Instance.Show(UIBoxType.LevelGiftBox);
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
            UIManager.Instance.Hide(UIBoxType.LevelGiftBox);
        }
        else
        {
            GameUIManager.Instance.Hide(UIBoxType.LevelGiftBox);
            GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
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
        if (giftBuyEvent != null)
        {
            giftBuyEvent();
        }
    }
}
