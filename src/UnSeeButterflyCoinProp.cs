/*
 * Hidden placeholder that becomes a real prop when the LittleButterflyProp instance flies within 3
 * units of it. Init registers it in the butterfly's unSeeCoinList and hides its children, or
 * deactivates it if no butterfly exists. Update then spawns the pooled prop named by propType
 * once, tweens it in from above the butterfly, calls PutAction and deactivates itself.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class UnSeeButterflyCoinProp : PropBase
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

    public PropType propType;

    public bool isEndPath;

    private bool isChanged;

    private Transform selfTran;

    private SpawnPool itemPool;

    public override void Init()
    {
        base.Init();
        if (LittleButterflyProp.Instance == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        LittleButterflyProp.Instance.unSeeCoinList.Add(this);
        this.selfTran = base.transform;
        this.isChanged = false;
        for (int i = 0; i < base.transform.childCount; i++)
        {
            base.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.itemPool = PoolManager.Pools["ItemPool"];
    }
    private void Update()
    {
        if (!this.isChanged && LittleButterflyProp.Instance != null && Vector3.Distance(LittleButterflyProp.Instance.transform.position, this.selfTran.position) < 3f)
        {
            this.isChanged = true;
            Transform propTran = this.itemPool.Spawn(this.propType.ToString());
            propTran.position = this.selfTran.position;
            // Parenting after positioning keeps the world position, because the parent setter
            // preserves it.
            propTran.parent = base.transform.parent;
            this.belongSection.itemList.Add(propTran);
            PropBase prop = propTran.GetComponent<PropBase>();
            // Init runs as in the boss spawners, so a reused prop drops its earlier state.
            prop.Init();
            prop.SetData(prop.id);
            // From starts the prop 2 units above the butterfly and brings it to the placeholder
            // over 0.4 seconds with a bounce.
            propTran.DOMove(LittleButterflyProp.Instance.transform.position + new Vector3(0f, 2f, 0f), 0.4f, false).From().SetEase(Ease.OutBounce).OnComplete(this.Complete);
            LittleButterflyProp.Instance.PutAction();
            base.gameObject.SetActive(false);
        }
    }

    private void Complete()
    {
        SceneParticleController.Instance.PlayParticle("FX_jifen01", base.transform.position, 1f, null);
    }
}
