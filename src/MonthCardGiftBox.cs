/// <summary>
/// Month-card offer panel (月卡限时礼包界面): the month card (PayType.MonthCardGift), paid through
/// PayBuild as the other gift boxes. Its items come with the reward box (MonthCardGiftRewardBox),
/// which a paid purchase opens; unpaid, nothing is granted and the box stays open.
/// </summary>
public class MonthCardGiftBox : GiftBoxBase
{
    public override void Init()
    {
        payType = PayType.MonthCardGift;
    }

    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.MonthCardGiftBox);
    }

    /// <summary>
    /// Opens the card's info panel above the offer; its close goes back to the offer.
    /// </summary>
    void InfoBtnOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.MonthCardInfo);
    }

    protected override void PayCallBack(string result)
    {
        if (result.CompareTo("Success") != 0)
        {
            return;
        }
        Hide();
        UIManager.Instance.Show(UIBoxType.MonthCardGiftRewardBox);
    }
}
