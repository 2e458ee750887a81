/*
 * Win pickup: collecting it plays the win sound, then calls MissionState's SetGameEneOneStart and
 * Win, in that order.
 */
using UnityEngine;

public class WinItem : PropBase
{
    private GameMainNPCControl yeyeNPC;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Win);

        MissionState.Instance.SetGameEneOneStart();

        MissionState.Instance.Win();
    }
}
