/*
 * Score pickup. After the base rewards, it shows the cliff or normal score particle depending on
 * player state, drops addScore through DropItemManager and hides itself. Reset restores the
 * model's rotation and scale.
 */
using UnityEngine;

public class FlowerProp : PropBase
{
    public override void GetItem()
    {
        base.GetItem();
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
        {
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCliffScore, true, 1f, null);
        }
        else
        {
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetScore, true, 1f, null);
        }
        DropItemManager.Instance.DropScore(this.addScore, true);
        this.HideObj();
    }
    public override void Reset()
    {
        base.Reset();
        if (this.modelTran != null)
        {
            this.modelTran.localEulerAngles = Vector3.zero;
            this.modelTran.localScale = Vector3.one;
        }
    }
}
