/*
 * Pickup that plays the aircraft sound, enters space mode through SpaceGameController, and hides.
 */
using UnityEngine;

public class SpaceProp : PropBase
{
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetAircraft);
        SpaceGameController.Instance.EnterSpace();
        this.HideObj();
    }
}
