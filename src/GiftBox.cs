using System;

/// <summary>
/// The offer that opens when the player is short of coins, jewels or stamina (礼包界面); its
/// callback retries what the player was short for. It is built in the menu and in a level, and
/// reports to the manager of the scene it is in. In a level the player UI pauses the run before
/// opening it, so closing it back onto the player UI resumes the run through the resume countdown.
/// </summary>
public class GiftBox : GiftBoxBase
{
    public static GiftBox Instance;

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
}
