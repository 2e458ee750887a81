/*
 * Default obstacle behaviour: SetData loads damage, attack, knockback and drop tables from
 * ItemData, and Init re-enables the object and its trigger collider. GetItem decides what a player
 * contact does: it breaks the obstacle with drops and a hit effect, lets the player through with
 * just the effect, or costs the player HP. Subclasses change the reaction by overriding
 * PlayHitObsAction or by filtering GetItem before calling the base.
 */
using UnityEngine;

public class ObstacleBase : ItemBase
{

    public enum ExplodeType
    {
        Stone, //碰撞物为石头、冰块
        Monster,  //碰撞的为怪物 如蜘蛛 蜈蚣
        Other,
    }
    public ExplodeType explodeType;
    float hurtValue; //伤害值
    float attack; //攻击值
    bool isHitBack;
    bool isDropFruit;
    [HideInInspector]
    public string dropPropArr; //物品掉落道具库
    [HideInInspector]
    public string dropPropRateArr; //物品掉落道具库掉落率

    protected Vector3 attackDirect = Vector3.zero;
    protected float attackSpeed = 80f;

    //供动画旋转物体

    protected Vector3 rotateDirect = Vector3.zero;

    protected float flytime = 2f; //杀死物品所用的 围绕player所用时参数
    protected float rotateSpeed = 0;

    /// <summary>
    /// Cleared by MustKillEffect so a later contact cannot hurt the player; Init sets it back.
    /// </summary>
    bool isActive = true;

    public override void SetData(int id)
    {
        base.SetData(id);

        attack = ItemData.Instance.GetAttack(id);
        hurtValue = ItemData.Instance.GetHurtValue(id);
        isHitBack = ItemData.Instance.GetIsHitBack(id);
        isDropFruit = ItemData.Instance.GetIsDropFruit(id);
        dropPropArr = ItemData.Instance.GetDropPropArr(id);
        dropPropRateArr = ItemData.Instance.GetDropPropRateArr(id);

    }

    public override void Init()
    {
        isActive = true;
        gameObject.SetActive(true);
        if (itemAnimCollider != null)
        {
            itemAnimCollider.enabled = true;
        }
    }
    //与player相交
    public override void GetItem()
    {
        //变身时撞击
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge
            || MonoSingletonBase<GameData>.Instance.isMustKill
           || attack < MonoSingletonBase<GameData>.Instance.playerAttack)
        {
            // The checks run in priority order. An enlarged or must-kill player, or one whose
            // attack exceeds this obstacle's, breaks it with drops even when a shield is up.
            AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
            BeAttackedAnimation();
            return;
        }
        //推推车车可直接通过
        if (MonoSingletonBase<GameData>.Instance.isClearObstacle || MonoSingletonBase<GameData>.Instance.isInvincible)
        {
            // A clearing or invincible player passes through with the hit effect, but gets no
            // drops and loses no HP.
            PlayeHitParticle();
            PlayHitObsAction();
            return;
        }

        //免费复活时盾需要消耗
        if (MonoSingletonBase<GameData>.Instance.isImmuneOnce)
        {
            // The one-time immunity is spent here, before the shield check, so a player holding
            // both keeps the shield.
            PlayeHitParticle();
            PlayHitObsAction();
            MonoSingletonBase<GameData>.Instance.isImmuneOnce = false;
            PlayerParticleController.Instance.HideParticle(PlayerParticleType.PetShield2);
            return;
        }
        //是护盾时消耗
        if (MonoSingletonBase<GameData>.Instance.isProtectShield)
        {
            // The shield flag is not cleared here, so it absorbs every contact while it stays set.
            PlayeHitParticle();
            PlayHitObsAction();
            ItemHelpManager.Instance.PlaySound(id);
            return;
        }
        //不扣血直接通过
        if (hurtValue <= 0)
            return;
        if (!isActive)
            return;
        //声明成功与主角相交
        isHurtPlayer = true;
        MonoSingletonBase<GameData>.Instance.ReducePlayerHP(hurtValue, isHitBack);
        ItemHelpManager.Instance.PlaySound(id);
        PlayerController.Instance.StartClearObstacle();
    }

    public override void TriggerItemAnimation()
    {
        //进入collider之后出来 触发动画，为子类触发入口
    }

    public override void PlayItemAnimation()
    {
        // Disabling the trigger collider stops it reporting contacts until Init re-enables it.
        if (itemAnimCollider != null)
        {
            itemAnimCollider.enabled = false;
        }
    }

    public override void Reset()
    {
        isHurtPlayer = false;
        // Clears the hurt flag and rotation so a pooled obstacle spawns fresh.
        transform.eulerAngles = Vector3.zero;
    }

    public virtual void BeAttackedAnimation()
    {
        DropItem();
        PlayeHitParticle();
        PlayHitObsAction();
    }

    public override void MustKillEffect(int modelType)
    {
        isActive = false;
        BeAttackedAnimation();
    }

    //落在指定位置就掉落
    protected void DropItem()
    {
        // Counts the kill and drops fruit at the player's position when configured. It rolls for a
        // prop at the obstacle's position only when both prop tables are non-empty.
        ItemHelpManager.Instance.CalculateItemCount(itemType);
        if (isDropFruit)
        {
            DropItemManager.Instance.DropFruit(PlayerController.Instance.transform.position);
        }
        //根据配置读取  掉落物品 掉率
        if (!string.IsNullOrEmpty(dropPropArr) && !string.IsNullOrEmpty(dropPropRateArr))
        {
            DropItemManager.Instance.DropProp(transform.position, dropPropArr, dropPropRateArr);
        }
    }

    /// <summary>
    /// 被击中播放的动画，子类可重写，子类调用此方法
    /// </summary>
    protected virtual void PlayHitObsAction()
    {
        //单个的直接消失
        gameObject.SetActive(false);
    }

    protected void PlayeHitParticle()
    {
        // Each explode type picks its own effect and offset along the obstacle's forward axis.
        // Stones use 4 units, or 1 once the player's HP has reached zero; monsters use 5 forward
        // and 1.5 up; all others use 4 forward.
        switch (explodeType)
        {
            case ExplodeType.Stone:
                {
                    float delta = 1;
                    if (MonoSingletonBase<GameData>.Instance.PlayerHP <= 0f) //死亡时调整
                        delta = 1;
                    else
                        delta = 4;
                    SceneParticleController.Instance.PlayParticle("FX_pengzhuang01", transform.position + this.transform.forward * delta, 1);
                }
                break;
            case ExplodeType.Monster:
                {
                    SceneParticleController.Instance.PlayParticle("FX_guaiwushouji01", transform.position + transform.forward * 5 + transform.up * 1.5f);
                }
                break;
            default: //最常用的撞击效果类型
                SceneParticleController.Instance.PlayParticle("FX_guaiwushouji02", transform.position + transform.forward * 4);
                break;
        }
    }
}
