/*
 * Rolling box obstacle: its trigger starts a per-frame coroutine that moves it along local down at
 * moveSpeed while rollingObj spins. Its particles start with the item animation and stop on Reset.
 */
using UnityEngine;
using System.Collections;

public class RollWoodBoxObs : ObstacleBase
{
    public Transform rollingObj;
    public ParticleSystem obsPS;
    public float moveSpeed = 25;
    Vector3 moveDir = Vector3.down;

    public override void Init()
    {
        base.Init();
        moveDir = Vector3.down;
    }

    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        if (obsPS != null)
        {
            obsPS.Play();
        }
    }

    public override void TriggerItemAnimation()
    {
        StartCoroutine("MovingItem");
    }
    
    IEnumerator MovingItem()
    {
        // Ends only when the object is deactivated. A pause, a run that has not started or a dead
        // player just hold it still for that frame.
        while (gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause ||
                !MonoSingletonBase<GameData>.Instance.isStartRun ||
                MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            //移动
            transform.Translate(moveDir * moveSpeed * Time.deltaTime);
            //滚动
            rollingObj.Rotate(new Vector3(-10, 0, 0), Space.Self);
            
            yield return null;
        }
    }

    public override void Reset()
    {

        base.Reset();
        if (obsPS != null)
        {
            obsPS.Stop();
        }
    }

}
