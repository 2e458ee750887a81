/*
 * Fireball obstacle: once triggered, it plays a sound and moves along its local down axis at
 * moveSpeed units per second while rollingObj spins. Its particles start with the item animation
 * and stop on Reset.
 */
using UnityEngine;
using System.Collections;

public class FireBallObs : ObstacleBase {

    public Transform rollingObj;
    public ParticleSystem obsPS;
    public float moveSpeed = 25;
    Vector3 moveDir = Vector3.down;

    public override void Init()
    {
        base.Init();
        // The direction is restored on every spawn of the pooled object.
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
        AudioManger.Instance.PlaySound(AudioManger.SoundName.FireBall);
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        // Runs once per frame until the object is deactivated. A pause, a run that has not started
        // or a dead player hold it in place without ending the loop.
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
        if(obsPS!= null)
        {
            obsPS.Stop();
        }
    }

}
