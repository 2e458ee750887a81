/*
 * Speed-up pickup that starts a timed boost. It never hides itself on pickup, and its
 * PlayItemAnimation does nothing.
 */
using UnityEngine;

public class SpeedUpProp : PropBase
{
    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.SpeedUp);
        PlayerController.Instance.StartSpeedUp(MonoSingletonBase<GameData>.Instance.speedUpTime);
    }
    public override void PlayItemAnimation()
    {
    }
    public override void Reset()
    {
        base.Reset();
    }
}
