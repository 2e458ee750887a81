/*
 * Info box that registers itself as the static Instance in Init. On Hide it closes itself, shows
 * the main interface and then rebuilds the screens named by GlobalConst.ShowBoxType before running
 * the base hide.
 */
using UnityEngine;

public class InfoBoxControllor : UIBoxBase
{
    public static InfoBoxControllor Instance;

    public override void Init()
    {
        Instance = this;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        UIManager.Instance.Hide(UIBoxType.InfoBox);
        UIManager.Instance.Show(UIBoxType.MainInterface);

        // For LevelInfoBox, the money bar and level select are restored underneath, and InitData
        // loads the current challenge level before the info box is shown.
        switch (GlobalConst.ShowBoxType)
        {
            case UIBoxType.MainInterface:
                UIManager.Instance.Show(UIBoxType.MainInterface);
                GameGuideBox.Instance.ShowScreenGuide(UIBoxType.MainInterface);
                // The sign-in box is offered only when not yet signed in and the current challenge
                // level is above 1.
                if (!GlobalConst.IsSignIn && PlayerData.Instance.GetCurrentChallengeLevel() > 1)
                {
                    UIManager.Instance.Show(UIBoxType.SignInBox);
                }
                break;
            case UIBoxType.CharacterSelectBox:
                UIManager.Instance.Show(UIBoxType.MoneyBox);
                UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
                break;
            case UIBoxType.LevelSelectBox:
                UIManager.Instance.Show(UIBoxType.MoneyBox);
                UIManager.Instance.Show(UIBoxType.LevelSelectBox);
                break;
            case UIBoxType.LevelInfoBox:
                UIManager.Instance.Show(UIBoxType.MoneyBox);
                UIManager.Instance.Show(UIBoxType.LevelSelectBox);
                LevelInfoBoxControl.Instance.InitData(PlayerData.Instance.GetCurrentChallengeLevel());
                UIManager.Instance.Show(UIBoxType.LevelInfoBox);
                break;
        }

        base.Hide();
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }

    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
        Hide();
    }
}
