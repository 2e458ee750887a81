using UnityEngine;

/// <summary>
/// ChangXiang gift panel (长相随心礼包界面). The first commit names this panel but does not show its content, so it only
/// closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class ChangXiangGiftControllor : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.ChangXiangGiftBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
