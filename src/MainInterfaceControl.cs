using UnityEngine;

/// <summary>
/// The main interface, the menu's base screen. The back key here opens the quit-game box.
/// </summary>
public class MainInterfaceControl : UIBoxBase
{
    public static MainInterfaceControl Instance;

    public override void Init()
    {
        Instance = this;
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.QuitGameBox);
    }

    /// <summary>
    /// Opens character select with the money box above it, as InfoBoxControllor does for it.
    /// </summary>
    public void EnterModelBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.MoneyBox);
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
    }
}
