using UnityEngine;

/// <summary>
/// Hero summon panel (奥特曼召唤界面). The first commit names this panel but does not show its content, so it only
/// closes: Hide tells UIManager, and the back key hides it.
/// </summary>
public class AotemanZaohuan : UIBoxBase
{
    public override void Hide()
    {
        base.Hide();
        UIManager.Instance.Hide(UIBoxType.AotemanZaohuan);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        Hide();
    }
}
