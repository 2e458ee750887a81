/*
 * Base for pooled track items. SetData loads the id and type from ItemData, and Init prepares a
 * spawn. PlayItemAnimation and TriggerItemAnimation drive animation, GetItem handles player
 * contact, and Reset runs on return to the pool.
 */
using UnityEngine;

//所有道具的基类
public abstract class ItemBase : MonoBehaviour
{
    //道具ID
    public int id;
    public ItemType itemType;
    [HideInInspector]
    public bool isUseAbsorbing; //是否正在使用磁铁
    [HideInInspector]
    public bool isHurtPlayer; //是否伤害主角

    /// <summary>
    /// 物品的碰撞体
    /// </summary>
    public BoxCollider itemAnimCollider;

    public Section belongSection;
    /// <summary>
    /// 被吃掉的时候要做的事
    /// </summary>
    public abstract void GetItem();
    /// <summary>
    /// 被主角碰到的时候触发动作
    /// </summary>
    public abstract void TriggerItemAnimation();
    /// <summary>
    /// 生成时播放动作
    /// </summary>
    public abstract void PlayItemAnimation();

    public abstract void Init();

    //回收到对象池时调用
    public abstract void Reset();

    //给物体设置个性化的数据
    public virtual void SetData(int id)
    {
        this.id = id;
        // ObstacleBase.SetData calls this first, so itemType matches the new id before its own
        // lookups run.
        itemType = ItemData.Instance.GetItemType(id);
    }


    public virtual void UseAbsorbAnim(Transform target, float absorbSpeed = 1f) { }
    public virtual void MustKillEffect(int modelType) { }
}
