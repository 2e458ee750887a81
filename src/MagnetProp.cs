/*
 * Magnet pickup that starts the player's magnet for magnetTime and hides, skipping base rewards.
 */
using UnityEngine;

public class MagnetProp : PropBase
{
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetMagnet);
        PlayerController.Instance.StartMagnet(MonoSingletonBase<GameData>.Instance.magnetTime);
        this.HideObj();
    }
}
