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

    /// <summary>
    /// Opens the daily missions, a scene panel that UIManager does not keep.
    /// </summary>
    public void DailyMissionBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        DailyMissionControllor.Instance.Show();
    }

    /// <summary>
    /// Starts the endless run, free as its retry (ScoreBox.RestartOnClick). Until the story level
    /// GlobalConst.UnLockWuJinLevel is cleared, LockWuJinBox offers the story level instead.
    /// </summary>
    public void WuJinBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        if (SingletonBase<PlayerData>.Instance.GetLevelStarState(GlobalConst.UnLockWuJinLevel) == 0)
        {
            UIManager.Instance.Show(UIBoxType.LockWuJinBox);
            return;
        }
        SingletonBase<PlayerData>.Instance.SetGameMode(PlayerData.GameMode.WuJin);
        GlobalConst.SceneName = SceneStyle.GameScene;
        LoadingPage.Instance.LoadScene();
    }

    public void ChallengeBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.ChallengeModeBox);
    }

    /// <summary>
    /// Opens the permanent double-coin offer (DoubleCoinBox); its buy pays through PayBuild.
    /// </summary>
    public void DoubleCoinBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.DoubleCoinBox);
    }

    /// <summary>
    /// Opens the month-card offer (MonthCardGiftBox); its buy pays through PayBuild.
    /// </summary>
    public void MonthCardBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        UIManager.Instance.Show(UIBoxType.MonthCardGiftBox);
    }
}
