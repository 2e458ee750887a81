using UnityEngine;

/// <summary>
/// Quit-game confirm panel (退出游戏确认界面), opened by the back key on the main interface.
/// It holds no content, so it only closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class QuitGameBoxControl : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.QuitGameBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
