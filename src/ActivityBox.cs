using UnityEngine;

/// <summary>
/// New-player activity panel (新手活动). The first commit names this panel but does not show its content, so it only
/// closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class ActivityBox : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.ActivityBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
