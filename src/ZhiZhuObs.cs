/*
 * Monster obstacle that moves downward and starts MovingItem as soon as it is triggered; its item
 * and hit animation overrides are empty.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;

public class ZhiZhuObs : MonsterBase
{
    public override void Init()
    {
        base.Init();

        moveDir = Vector3.down;
    }

    public override void TriggerItemAnimation()
    {
        StartCoroutine("MovingItem");
    }
    
    public override void PlayItemAnimation()
    {
    }

    public override void BeAttackedAnimation()
    {
    }
}
