using UnityEngine;

/// <summary>
/// Weekly sign-in panel (每周签到界面).
/// It holds no content, so it only closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class SignInBox : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.SignInBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
