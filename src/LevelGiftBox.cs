using System;

/// <summary>
/// The level gift offer (宝箱奖励界面), opened in a run by the gift pickup (GiftBoxProp) and the
/// player UI's gift button; a purchase raises the handler (must-kill). It pauses the run while open
/// and resumes it through the resume countdown when closed. The menu builds it too but never
/// shows it.
/// </summary>
public class LevelGiftBox : GiftBoxBase
{
    public static LevelGiftBox Instance;

    public delegate void GiftBuyEventHandler();

    public override void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// isAutoPop: the callers pass true only when a paid level gift is picked up; the box opens
    /// the same way either way.
    /// </summary>
    public void Show(PayType payType, GiftBuyEventHandler giftBuyEvent, bool isAutoPop)
    {
        this.payType = payType;
        buySuccessCallBack = new Action(giftBuyEvent);
        MonoSingletonBase<GameData>.Instance.IsPause = true;
        GameUIManager.Instance.Show(UIBoxType.LevelGiftBox);
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.LevelGiftBox);
        GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
    }
}
