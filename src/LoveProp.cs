/*
 * Heart pickup that plays its sound, adds one player HP, shows a three-second heal particle and
 * hides.
 */
using UnityEngine;

public class LoveProp : PropBase
{
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetLove);
        MonoSingletonBase<GameData>.Instance.AddPlayerHP(1f);
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.AddHp2, true, 3f, null);
        this.HideObj();
    }
}
