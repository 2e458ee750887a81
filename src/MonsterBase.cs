/*
 * Monster obstacle that grants coin, score and energy when collected, runs forward when triggered
 * and tumbles away when hit. SetData loads the rewards per item id, and GetItem adds them to
 * GameData, each with a random chance of doubling. PlayItemAnimation fires the Run trigger and
 * moves the monster every frame. PlayHitObsAction starts a one-second flight that ends by
 * deactivating it. Init must run first because it fetches the animator wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterBase : ObstacleBase
{
    [HideInInspector]
    public int addCoin;

    [HideInInspector]
    public int addScore;

    [HideInInspector]
    public int addPower;

    protected MonsterAnimatorManager monsterAnimator;

    private int coinDouble = 1;

    private int scoreDouble = 1;

    public float moveSpeed = 25f;

    protected Vector3 moveDir = Vector3.back;

    public override void Init()
    {
        base.Init();
        // GetComponentInChildren also checks this object; without a MonsterAnimatorManager, the
        // next line throws.
        this.monsterAnimator = base.transform.GetComponentInChildren<MonsterAnimatorManager>();
        this.monsterAnimator.Init();
        if (this.itemAnimCollider != null)
        {
            this.itemAnimCollider.enabled = true;
        }
    }
    public override void SetData(int id)
    {
        base.SetData(id);
        this.addCoin = ItemData.Instance.GetAddCoin(id);
        this.addScore = ItemData.Instance.GetAddScore(id);
        this.addPower = ItemData.Instance.GetAddPower(id);
    }
    public override void GetItem()
    {
        base.GetItem();
        if (this.addCoin > 0)
        {
            // Coins double when the roll falls below coinDoubleRate. For example, with addCoin 5
            // and CoinMultiple 2, the pickup adds 10, or 20 when doubled.
            if (UnityEngine.Random.Range(0f, 1f) >= MonoSingletonBase<GameData>.Instance.coinDoubleRate)
            {
                this.coinDouble = 1;
            }
            else
            {
                this.coinDouble = 2;
            }
            MonoSingletonBase<GameData>.Instance.CollectCoin += this.addCoin * MonoSingletonBase<GameData>.Instance.CoinMultiple * this.coinDouble;
        }
        if (this.addScore > 0)
        {
            // Score uses its own roll against scoreDoubleRate, independent of the coin roll.
            if (UnityEngine.Random.Range(0f, 1f) >= MonoSingletonBase<GameData>.Instance.scoreDoubleRate)
            {
                this.scoreDouble = 1;
            }
            else
            {
                this.scoreDouble = 2;
            }
            MonoSingletonBase<GameData>.Instance.ScoreCount += this.addScore * MonoSingletonBase<GameData>.Instance.ScoreMultiple * this.scoreDouble;
        }
        if (this.addPower > 0)
        {
            MonoSingletonBase<GameData>.Instance.CurEnergyNum += this.addPower;
        }
    }
    public override void PlayItemAnimation()
    {
        if (this.itemAnimCollider != null)
        {
            this.itemAnimCollider.enabled = false;
        }
        this.monsterAnimator.Run();
        // Started by name; the loop ends once the object is no longer active in the hierarchy.
        base.StartCoroutine("MovingItem");
    }
    public override void BeAttackedAnimation()
    {
        base.BeAttackedAnimation();
        this.monsterAnimator.BeHit();
    }

    private IEnumerator MovingItem()
    {
        while (base.gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause || !MonoSingletonBase<GameData>.Instance.isStartRun || MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            // Translate is local, so the default back direction at 25 moves the monster 25 units
            // per second toward its own rear.
            base.transform.Translate(this.moveDir * this.moveSpeed * Time.deltaTime);
            yield return null;
        }
    }

    private IEnumerator BeHitMovingItem()
    {
        this.flytime = 1f;
        this.attackSpeed = 120f;
        this.attackDirect = Vector3.up * 0.2f + base.transform.forward + base.transform.right * UnityEngine.Random.Range(-0.05f, 0.05f);
        this.rotateSpeed = 100f;
        this.rotateDirect = base.transform.forward;
        // Runs for one second of unpaused time, covering about 120 units while rotating at 100
        // degrees per second. Death or a stopped run does not halt it.
        while (this.flytime > 0f)
        {
            // The flight waits out a pause.
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            this.flytime -= Time.deltaTime;
            base.transform.position += this.attackDirect * this.attackSpeed * Time.deltaTime;
            base.transform.Rotate(this.rotateDirect * this.rotateSpeed * Time.deltaTime, Space.Self);
            yield return null;
        }
        base.gameObject.SetActive(false);
    }

    protected override void PlayHitObsAction()
    {
        // A coroutine can't be started on an inactive object, so a hidden monster gets no hit
        // flight.
        if (base.gameObject.activeInHierarchy)
        {
            base.StartCoroutine("BeHitMovingItem");
        }
    }
}
