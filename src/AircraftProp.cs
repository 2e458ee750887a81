using UnityEngine;
//飞机道具
public class AircraftProp : PropBase
{
    //是否普通的天空路线
    public bool isCommonSkyRoad;
    public override void GetItem()
    {
        //音效
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetAircraft);
        // Common sky routes fly for commonAircraftTime and the rest for aircraftTime; either way
        // the prop hides afterwards.
        if (isCommonSkyRoad)
        {
            PlayerController.Instance.StartFly(MonoSingletonBase<GameData>.Instance.commonAircraftTime);
        }
        else
        {
            PlayerController.Instance.StartFly(MonoSingletonBase<GameData>.Instance.aircraftTime);
        }
        HideObj();
    }
}
