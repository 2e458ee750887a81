/*
 * Shield pickup that grants protectShieldTime of shielding and hides, except in the Enlarge state,
 * where it stays untouched.
 */
using UnityEngine;

public class ProtectShieldProp : PropBase
{
    public override void GetItem()
    {
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetShield);
        PlayerController.Instance.ShowProtectShield(MonoSingletonBase<GameData>.Instance.protectShieldTime);
        this.HideObj();
    }
}
