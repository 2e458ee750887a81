using UnityEngine;

/// <summary>
/// The pause box of a run (GamePauseBox), opened by the player UI's pause button and the back key.
/// Showing it pauses the run; resuming closes it and starts the resume countdown (GameResumeBox),
/// which unpauses the run.
/// </summary>
public class PauseBox : UIBoxBase
{
    public override void Show()
    {
        base.Show();
        if (MonoSingletonBase<GameData>.Instance.isSpaceGame)
        {
            MonoSingletonBase<SpaceGameData>.Instance.IsPause = true;
        }
        else
        {
            MonoSingletonBase<GameData>.Instance.IsPause = true;
        }
    }

    public override void Hide()
    {
        base.Hide();
        GameUIManager.Instance.Hide(UIBoxType.GamePauseBox);
    }

    public override void Back()
    {
        ResumeOnClick();
    }

    private void ResumeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        GameUIManager.Instance.Show(UIBoxType.GameResumeBox);
    }
}
