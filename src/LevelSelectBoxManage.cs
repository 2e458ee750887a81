using UnityEngine;

/// <summary>
/// Level select (章节介绍界面). The first commit does not show its content. UIManager.Hide leaves
/// it current, so the back key hides it and opens character select, the screen it is reached
/// from (as CharacterDetailBox.Back does).
/// </summary>
public class LevelSelectBoxManage : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.LevelSelectBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
        UIManager.Instance.Show(UIBoxType.CharacterSelectBox);
    }
}
