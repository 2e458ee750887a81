/*
 * Pooled axe thrown by the alligator boss. Init counts it and subscribes to pause events, and
 * DelayRecycle starts a lifetime timer that ignores paused time. The axe returns to ItemPool
 * through Complete when the player collects it, when the timer runs out, or when the boss is gone.
 * Complete also kills the tween and removes the pause subscription that Init added.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using DG.Tweening;

public class AlligatorBossAttack : ObstacleBase
{
    float recycleTime;
    Transform selfTran;
    Transform bossTran;
    bool isFly;

    public float attackBossHp = 5.0f;
    bool isRealAttack = true;    

    float speed = 80.0f;

    public override void Init()
    {
        base.Init();
        SetData(id);
        MonoSingletonBase<GameData>.Instance.bossAttackCount++;
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
    }

    public override void GetItem()
    {
        MonoSingletonBase<GameData>.Instance.hitBossAttackCount++;
        base.GetItem();
        transform.DOKill();
        Complete();
    }

    public void DelayRecycle(float time)
    {
        recycleTime = time;
        // Restarting by name replaces any timer still running from an earlier spawn of this pooled
        // object.
        StopCoroutine("IERecycle");
        StartCoroutine("IERecycle");
    }

    IEnumerator IERecycle()
    {
        while (recycleTime > 0)
        {
            if(MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            else
            {
                recycleTime -= Time.deltaTime;
                yield return 0; 
                // The boss check runs after the yield, so it is first made one frame after the
                // timer first moves.
                if (SingletonBase<BossManager>.Instance.currentBoss == null)
                {
                    Complete();
                    recycleTime = 0;
                    yield break;
                }
            }
        }

        // The early exit above ends the coroutine after its own Complete, so this runs only when
        // the timer runs out.
        Complete();       
    }

    void Complete()
    {
        transform.DOKill();
        gameObject.SetActive(false);
        SpawnPool itemPool = PoolManager.Pools["ItemPool"];
        itemPool.Despawn(transform);
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
    }

    void OnPauseEvent(bool ispause, bool isgameend)
    {
        // Pauses and resumes the DOTween move on this transform together with the game.
        if (ispause == true)
        {
            transform.DOPause();
        }
        else
        {
            transform.DOPlay();     
        }
    }
}
