/*
 * Pickup that fires a pooled flying attack at the current boss. Update hides the prop as soon as
 * no boss exists. GetItem turns that check off, hides the prop, adds bonus score when
 * isTiaoZhanModel is set, then spawns FireCrackerFlyAttackProp at the pickup spot and fires it
 * with attackBossHP.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class FireCrackerProp : PropBase
{
    private SpawnPool itemPool;

    /// <summary>
    /// True from Init until pickup or the first frame with no boss, so Update hides the prop only
    /// once.
    /// </summary>
    private bool isChecking;

    // 伤害boss 的血量
    public float attackBossHP = 5f;

    public override void Init()
    {
        base.Init();
        this.itemPool = PoolManager.Pools["ItemPool"];
        this.isChecking = true;
    }
    private void Update()
    {
        if (this.isChecking && SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            this.HideObj();
            this.isChecking = false;
        }
    }
    public override void GetItem()
    {
        base.GetItem();
        this.isChecking = false;
        this.HideObj();
        // With no boss the base rewards still apply, but there is no launch sound, bonus score or
        // projectile.
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            return;
        }
        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCount += BossAddScore.Instance.GetProp();
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.LaunchFire);
        Transform flyTran = this.itemPool.Spawn("FireCrackerFlyAttackProp");
        flyTran.position = transform.position;
        FireCrackerFlyAttackProp flyAttackProp = flyTran.GetComponent<FireCrackerFlyAttackProp>();
        flyAttackProp.SetFire(this.attackBossHP, true);
    }
}
