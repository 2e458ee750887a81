/*
 * Hidden placeholder that spawns a real prop once the dead big boss comes within 8 units. Update
 * deactivates it whenever BossManager has no deadBigBoss. Otherwise, on the first close approach,
 * it spawns the pooled prop named by propType, registers and reinitializes it, drops it from 16
 * units above with a bounce, and deactivates itself.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class UnSeeProp : PropBase
{
    /// <summary>
    /// Each value's ToString is the pool spawn key, so the names must match pooled prefab names.
    /// </summary>
    public enum PropType
    {
        CoinProp,
        CoinBagProp,
        GoldBrickProp,
        LeafProp,
        FruitProp,
        FlowerProp,
        MagnetProp,
        ProtectShieldProp
    }

    private SpawnPool itemPool;

    public PropType propType;

    private bool isChanged;

    private Transform selfTran;

    private Transform bossTran;

    public override void Init()
    {
        base.Init();
        this.itemPool = PoolManager.Pools["ItemPool"];
        this.selfTran = base.transform;
        this.isChanged = false;
        for (int i = 0; i < base.transform.childCount; i++)
        {
            base.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    private void Update()
    {
        if (SingletonBase<BossManager>.Instance.deadBigBoss == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        // There is no facing check or delay; the spawn happens on the same frame the distance
        // drops below 8.
        if (!this.isChanged && Vector3.Distance(SingletonBase<BossManager>.Instance.deadBigBoss.transform.position, this.selfTran.position) < 8f)
        {
            this.isChanged = true;
            Transform propTran = this.itemPool.Spawn(this.propType.ToString());
            propTran.parent = this.selfTran.parent;
            propTran.position = this.selfTran.position;
            this.belongSection.itemList.Add(propTran);
            PropBase prop = propTran.GetComponent<PropBase>();
            prop.Init();
            prop.SetData(prop.id);
            // From makes the prop fall 16 units onto the placeholder over one second, with a
            // particle when it lands.
            propTran.DOMove(this.selfTran.position + new Vector3(0f, 16f, 0f), 1f, false).From().SetEase(Ease.OutBounce).OnComplete(this.Complete);
            base.gameObject.SetActive(false);
        }
    }

    private void Complete()
    {
        SceneParticleController.Instance.PlayParticle("FX_jifen01", base.transform.position, 1f, null);
    }
}
