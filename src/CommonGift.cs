using UnityEngine;

/// <summary>
/// Common gift panel (通用礼包界面).
/// It shows no content of its own, so it only closes: Hide tells UIManager, and
/// the back key hides it.
/// </summary>
public class CommonGift : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.CommonGift);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
