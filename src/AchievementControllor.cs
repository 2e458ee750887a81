using UnityEngine;

/// <summary>
/// Achievement panel (成就界面). The first commit names this panel but does not show its content, so it only
/// closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class AchievementControllor : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.AchievementBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
