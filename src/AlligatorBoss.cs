/*
 * Alligator boss that, when handed an attack point, plays a long or short wind-up and then
 * launches one pooled axe per lane back along the track toward the player. Its BeAttack replaces
 * the base hit handling with a bigger coin burst, and it plays no hit animation while an attack is
 * winding up. Attack stores the point and starts IELaunchAxe, and BeAttack runs on every hit.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using DG.Tweening;

public class AlligatorBoss : BossBase
{
    bool isAttacking = false;

    BossAttackPoint bossAttackPoint;

    float attackSpeed = 1.0f;

    public override void Attack(BossAttackPoint bossAttackPoint)
    {
        // The point is kept so IELaunchAxe can ask BossManager how far away the next attack point
        // is.
        this.bossAttackPoint = bossAttackPoint;
        attackSpeed = bossAttackPoint.attackSpeed;
        StartCoroutine(IELaunchAxe(bossAttackPoint.attackLane));
    }

    IEnumerator IELaunchAxe(List<int> laneList)
    {
        isAttacking = true;
        int frameCount = 20;
        // The 85-frame wind-up is used only when the next registered attack point is more than 85
        // running frames away, or when there is no next point; otherwise the 20-frame fast wind-up
        // is used.
        if (SingletonBase<BossManager>.Instance.isLongAttackAction(85, bossAttackPoint.transform) == true)
        {
            frameCount = 85;
            bossAnimation.AttackAction();
        }
        else
        {
            frameCount = 20;
			bossAnimation.FastAttackAction();
        }

        // The wait counts frames, not seconds, and frames spent paused are not counted.
        while(frameCount > 0)
        {
            if (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            else
            {
                frameCount--;
                yield return null;
            }
        }
        {
            //播放鳄鱼开始攻击的音效
            AudioManger.Instance.PlaySound(AudioManger.SoundName.EyuHit);
            SceneParticleController.Instance.PlayParticle("FX_eyujing_gongji01",transform.position + new Vector3(0,0.1f,0), moveDir, 1.5f);

            // This sorts the attack point's own list in place, so axes spawn from the lowest lane
            // value to the highest.
            laneList.Sort();
            for( int i = 0; i < laneList.Count; i ++)
            {
                int lane = laneList[i];
                Transform tran = itemPool.Spawn("AlligatorBossAttack");
                tran.forward = moveDir;
                // Lanes are 1.8 units apart along the boss's right: a lane value of -1 starts the
                // axe 1.8 units to the boss's left and 1 unit up.
                tran.position = transform.position + transform.right * 1.8f * lane + transform.up * 1.0f;
                AlligatorBossAttack alligatorBossAttack = tran.GetComponent<AlligatorBossAttack>();
                alligatorBossAttack.Init();
                alligatorBossAttack.DelayRecycle(15.0f);
                // The axe travels 80 units along -forward in 10 × attackSpeed seconds, so an
                // attackSpeed of 1 gives 10 s at 8 units/s, and a larger value makes axes slower.
                tran.DOMove(transform.position + transform.right * 1.8f * lane + transform.up * 1.0f + transform.forward * -80.0f, 10.0f * attackSpeed).SetEase(Ease.Linear);
            }

            isAttacking = false;
        }
    }    

    public override void BeAttack(float attackHP)
    {
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCount += BossAddScore.Instance.GetHitBoss();
        }

        AudioManger.Instance.PlaySound(AudioManger.SoundName.FireCracker);

        DropItemManager.Instance.BossExplodeCoin(this.transform, 1.3f);

        //播放动画
        StartCoroutine("IEBeHitSlow");
        // isAttacking stays true from the start of IELaunchAxe until the axes launch, so hits
        // during the wind-up play no hit animation.
        if (isAttacking == false)
        {
            bossAnimation.HitAction();
        }

        // In challenge mode a hit only adds score, so HP never drops here.
        if (!MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            curHp -= attackHP;

            curHp = curHp < 0 ? 0 : curHp;

            SetHP();
        }            

        if (curHp <= 0)
        {
            SingletonBase<BossManager>.Instance.currentBoss = null;
            SingletonBase<BossManager>.Instance.deadBigBoss = this;
            StartCoroutine(IEDelayDead());
            CreateSectionManage.Instance.CreatePropSectionInBossModel();
            PlayerController.Instance.StartMagnet(20f);

            MonoSingletonBase<DailyMissionCheckManager>.Instance.Check(DailyMissionType.KillBoss, 1);
        }
    }

}
