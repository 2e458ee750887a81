/// <summary>
/// Challenge mode panel (挑战模式界面), opened from the main interface. Its start button plays the
/// challenge of PlayerData.GetTiaoZhanLevel.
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

    private void StartChallengeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        SingletonBase<PlayerData>.Instance.SetGameMode(PlayerData.GameMode.TiaoZhan);
        GlobalConst.SceneName = SceneStyle.GameScene;
        LoadingPage.Instance.LoadScene();
    }
}
