/*
 * Base boss that waits until the player comes within keepDistance, then rides ahead of the player
 * at that distance, takes hits and plays a staged death. FixedUpdate drives the Waiting and
 * Following states. BeAttack lowers HP, briefly pushes the boss farther away through IEBeHitSlow,
 * and at zero HP clears BossManager.currentBoss and starts IEDelayDead, which backs the boss away
 * before ending boss mode. Init registers the boss as currentBoss and subscribes to pause events,
 * and IEDelayDead or Reset removes that subscription. Subclasses override Attack and may replace
 * BeAttack.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using DG.Tweening;

public class BossBase : ItemBase
{
    public enum BossType
    {
        Senlingulong,
        Huigulong,
        Qiandianlong,
    }

    public BossType bossType;

    public enum State
    {
        Waiting,    //等待
        Following,  //跟随  
        Dead,       //死亡
    }

    public State bossState;

    protected SpawnPool itemPool;

    public float maxHp = 100.0f;
    public float curHp = 100.0f;

    public float initKeepDistance = 80;

    /// <summary>
    /// This is the distance kept ahead of the player; Init resets it from initKeepDistance, and it
    /// is widened by hits and by the death sequence.
    /// </summary>
    protected float keepDistance = 0;

    public ProgressBarNoMask hpProgress;

    /// <summary>
    /// Extra distance added for 0.5 s after a non-fatal hit.
    /// </summary>
    protected float hitDistance = 10.0f;

    float followPlayerSpeed = 5.0f;

    /// <summary>
    /// This lerp rate replaces followPlayerSpeed while the player's boss-mode speed-up is on, so
    /// the boss falls further behind its target.
    /// </summary>
    float speedupModelSpeed = 0.5f;

    public BossAnimation bossAnimation;

    Transform playerTran;

    Transform selfTran;

    protected Vector3 moveDir = Vector3.forward;

    /// <summary>
    /// This offset is added to the follow target and stays zero unless a subclass sets it.
    /// </summary>
    protected Vector3 laneOffset = Vector3.zero;

    public override void Init()
    {
        itemPool = PoolManager.Pools["ItemPool"];
        playerTran = PlayerController.Instance.transform;
        selfTran = transform;
        curHp = maxHp;
        keepDistance = initKeepDistance;
        bossState = State.Waiting;
        // The boss becomes the active boss at once, so attack points and hits are routed to it
        // from here on.
        SingletonBase<BossManager>.Instance.currentBoss = this;
        bossAnimation = GetComponentInChildren<BossAnimation>();
        SetHP();

        // Children are turned back on because IEDelayDead turns them off when a boss dies.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }

        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            hpProgress.gameObject.SetActive(false);
        }

        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
    }

    public override void GetItem()
    {
    }

    public override void TriggerItemAnimation()
    {
    }

    public override void PlayItemAnimation()
    {
    }

    public override void Reset()
    {
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
    }

    public override void SetData(int id)
    {
        base.SetData(id);
    }

    private void FixedUpdate()
    {
        if (MonoSingletonBase<GameData>.Instance.IsPause)
        {
            return;
        }

        // Dead and any other state do nothing here.
        switch (bossState)
        {
            case State.Waiting:
                UpdateWaiting();
                break;
            case State.Following:
                UpdateFollowing();
                break;
        }
    }

    protected virtual void StartFollow()
    {
        moveDir = PlayerController.Instance.GetPlayerDir().normalized;
    }

    void UpdateWaiting()
    {
        float dis = Vector3.Distance(selfTran.position, playerTran.position);
        if (dis <= keepDistance)
        {
            bossState = State.Following;
            StartFollow();
        }
    }

    void UpdateFollowing()
    {
        // The target is a point keepDistance ahead of the player's center along moveDir, held at
        // the boss's own height.
        Vector3 targetPos = PlayerTurnController.Instance.GetPlayerCenterPos() + moveDir * keepDistance;
        targetPos.y = selfTran.position.y;
        targetPos += laneOffset;
        float followSpeed = 5.0f;
        if (PlayerController.Instance.isBossModelSpeedUp)
        {
            followSpeed = speedupModelSpeed;
        }
        else
        {
            followSpeed = followPlayerSpeed;
        }
        // Each physics step closes a fraction of the gap: at speed 5 and a 0.02 s step the boss
        // closes 10% of it, and at 0.5 only 1%.
        selfTran.position = Vector3.Lerp(selfTran.position, targetPos, followSpeed * Time.deltaTime);
    }

    protected IEnumerator IEDelayDead()
    {
        // Spawning of the player's bullets stops at once.
        if (BossModelBulletManager.Instance.isFiring)
        {
            BossModelBulletManager.Instance.StopFire();
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        SceneParticleController.Instance.PlayParticle("FX_siwang01_hg", transform.position + PlayerController.Instance.GetPlayerDir() * - 2.0f, 1.5f, null);
        DropItemManager.Instance.ShowKillBoss(bossType);
        // The boss backs away 6 units every 0.96 s, 15 times, which is 90 units over about 14.4 s,
        // and then boss mode ends; pause is checked only between steps.
        for (int i = 0; i < 15; i++)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            keepDistance += 6;
            yield return new WaitForSeconds(0.96f);
        }
        Debug.Log("Win Game");
        SingletonBase<BossManager>.Instance.deadBigBoss = null;
        SingletonBase<BossManager>.Instance.isBossModel = false;
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
    }

    public virtual void Attack(BossAttackPoint bossAttackPoint)
    {
    }

    public virtual void BeAttack(float attackHP)
    {
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCount += BossAddScore.Instance.GetHitBoss();
        }

        if (!MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            curHp -= attackHP;

            curHp = curHp < 0 ? 0 : curHp;

            SetHP();
        }

        if (curHp <= 0)
        {
            bossAnimation.HitAction();

            // Clearing currentBoss first means later hits, attack points and firecrackers find no
            // boss.
            SingletonBase<BossManager>.Instance.currentBoss = null;
            SingletonBase<BossManager>.Instance.deadBigBoss = this;
            StartCoroutine(IEDelayDead());
            CreateSectionManage.Instance.CreatePropSectionInBossModel();
            PlayerController.Instance.StartMagnet(20f);

            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBoss, 1);
        }
        else
        {
            DropItemManager.Instance.BossExplodeCoin(this.transform, 0.3f);
            //播放动画
            StartCoroutine("IEBeHitSlow");
            bossAnimation.HitAction();
        }
    }

    protected virtual IEnumerator IEBeHitSlow()
    {
        // The value is set rather than added, so overlapping hits do not stack the push-back.
        keepDistance = initKeepDistance + hitDistance;
        yield return new WaitForSeconds(0.5f);
        keepDistance = initKeepDistance;
    }

    protected void SetHP()
    {
        // Progress is the HP fraction, so 40 of 100 gives 0.4, and the bar hides at zero.
        hpProgress.SetProgress(this.curHp / maxHp);
        if (curHp <= 0)
        {
            hpProgress.gameObject.SetActive(false);
        }
        else
        {
            hpProgress.gameObject.SetActive(true);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged BossItem count, and the ItemBase on their parent is collected, not
        // one on the collider itself.
        if (other.tag.CompareTo("BossItem") != 0)
        {
            return;
        }
        other.transform.parent.GetComponent<ItemBase>().GetItem();
    }

    void OnPauseEvent(bool ispause, bool isgameend)
    {
        if (ispause == true)
        {
            // The boss animator freezes during pause, and FixedUpdate already stops movement.
            bossAnimation.animator.speed = 0;
        }
        else
        {
            bossAnimation.animator.speed = 1;
        }
    }
}
