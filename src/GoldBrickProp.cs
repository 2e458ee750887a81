/*
 * Coin pickup. After the base rewards, it shows the cliff or normal coin particle by player state,
 * drops addCoin through DropItemManager and hides. Reset restores only the model's scale.
 */
using UnityEngine;

public class GoldBrickProp : PropBase
{
    public override void GetItem()
    {
        base.GetItem();
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
        {
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCliffCoin, true, 1f, null);
        }
        else
        {
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin, true, 1f, null);
        }
        DropItemManager.Instance.DropCoin(this.addCoin, true);
        this.HideObj();
    }
    public override void Reset()
    {
        base.Reset();
        if (this.modelTran != null)
        {
            this.modelTran.localScale = Vector3.one;
        }
    }
}
