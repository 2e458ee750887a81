/*
 * Hidden placeholder that becomes a real pooled prop when the current boss comes close in front of
 * it. Update deactivates it whenever no boss exists. Once the boss is within 8 units and not
 * behind it, Update schedules CreateProp after a random delay of up to 0.6 seconds. CreateProp
 * spawns the prop named by propType, registers and initializes it, drops it in with a bounce, and
 * plays a particle when it lands.
 */
using DG.Tweening;
using PathologicalGames;
using System;
using UnityEngine;

public class UnSeeBossAwardProp : PropBase
{
    /// <summary>
    /// Each value's ToString is used as the pool spawn key, so the names must match pooled prefab
    /// names exactly.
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
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        if (!this.isChanged && Vector3.Distance(SingletonBase<BossManager>.Instance.currentBoss.transform.position, this.selfTran.position) < 8f)
        {
            Vector3 toBoss = SingletonBase<BossManager>.Instance.currentBoss.transform.position - this.selfTran.position;
            float dot = Vector3.Dot(this.selfTran.forward, toBoss.normalized);
            // A negative dot means the boss lies behind the placeholder's forward direction, so
            // the check repeats on later frames.
            if (dot < 0f)
            {
                return;
            }
            // Set before the delay so the spawn is scheduled only once.
            this.isChanged = true;
            base.Invoke("CreateProp", UnityEngine.Random.Range(0f, 0.6f));
        }
    }

    private void CreateProp()
    {
        Transform propTran = this.itemPool.Spawn(this.propType.ToString());
        propTran.parent = this.selfTran.parent;
        propTran.position = this.selfTran.position;
        this.belongSection.itemList.Add(propTran);
        PropBase prop = propTran.GetComponent<PropBase>();
        prop.Init();
        // SetData reloads the spawned prop's rewards from its own id.
        prop.SetData(prop.id);
        // From makes the prop start 10 units above the placeholder and fall onto it over one
        // second.
        propTran.DOMove(this.selfTran.position + new Vector3(0f, 10f, 0f), 1f, false).From().SetEase(Ease.OutBounce).OnComplete(this.Complete);
        base.gameObject.SetActive(false);
    }

    private void Complete()
    {
        SceneParticleController.Instance.PlayParticle("FX_jifen01", base.transform.position, 1f, null);
    }
}
