using UnityEngine;

/// <summary>
/// Challenge mode panel (挑战模式界面). The first commit names this panel but does not show its content, so it only
/// closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class ChallengeModeBox : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.ChallengeModeBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
