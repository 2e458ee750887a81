/*
 * Track prop that marks where the boss attacks. Each point registers in BossManager's list and
 * removes itself 0.3 s after Init if no boss is active. When it is collected, it hands itself to
 * the current boss's Attack.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BossAttackPoint : PropBase
{
    public List<int> attackLane;

    public AttackType attackType;

    public float attackSpeed = 1.0f;

    public enum AttackType
    {
        Sword,
        Stone,
        Saw,
        AxeHorizontal,      //横向的斧头
        AxeVertical,        //竖向斧头
        AxeHorizontalAndVertical,   //横竖攻击
    }

    public override void Init()
    {
        base.Init();
        transform.GetChild(0).gameObject.SetActive(false);
        SingletonBase<BossManager>.Instance.bossAttackTranList.Add(transform);

        Invoke("CheckHide", 0.3f);
    }

    void CheckHide()
    {
        if(SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            SingletonBase<BossManager>.Instance.bossAttackTranList.Remove(transform);
            gameObject.SetActive(false);
            return;
        }        
    }

    public override void GetItem()
    {
        if (SingletonBase<BossManager>.Instance.currentBoss != null)
        {
            // Attack runs before the point leaves the list. StartCoroutine runs IELaunchAxe up to
            // its first yield straight away, so isLongAttackAction can still find this point.
            SingletonBase<BossManager>.Instance.currentBoss.Attack(this);
        }
        gameObject.SetActive(false);
        SingletonBase<BossManager>.Instance.bossAttackTranList.Remove(transform);
        return;
    }
}
