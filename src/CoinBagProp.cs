using UnityEngine;
//货币袋子
public class CoinBagProp : PropBase
{
    public override void Init()
    {
        base.Init();
    }
    public override void GetItem()
    {
        base.GetItem();
        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);
        // Passes true where CoinProp passes false; DropCoin gives the flag its meaning.
        DropItemManager.Instance.DropCoin(addCoin, true);
        HideObj();
    }
    /// <summary>
    /// Empty override so the bag plays no base animation.
    /// </summary>
    public override void PlayItemAnimation()
    {
    }
    public override void Reset()
    {
        base.Reset();
        if (modelTran != null)
            modelTran.localScale = Vector3.one;
    }
}
