/*
 * Pickup that starts the player's enlarge state for superPowerTime, then hides.
 */
using UnityEngine;

public class SuperPowerProp : PropBase
{
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetAircraft);
        PlayerController.Instance.StartEnlarge(MonoSingletonBase<GameData>.Instance.superPowerTime);
        this.HideObj();
    }
}
