using UnityEngine;

/// <summary>
/// One story level's entry in level select (LevelSelectBoxManage builds one a LevelData row).
/// </summary>
public class LevelItem : MonoBehaviour
{
    public int level;

    /// <summary>
    /// Opens the level's info, as character select does for the frontier; a level past the
    /// frontier (CurrentChallengeLevel) is still locked and does nothing.
    /// </summary>
    private void LevelOnClick()
    {
        if (level > SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel())
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        LevelInfoBoxControl.Instance.InitData(level);
        UIManager.Instance.Show(UIBoxType.LevelInfoBox);
    }
}
