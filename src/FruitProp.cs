/*
 * Score pickup matching the flower. It grants base rewards, shows the cliff or normal score
 * particle by player state, drops addScore and hides. Reset puts the model back to zero rotation
 * and unit scale.
 */
using UnityEngine;

public class FruitProp : PropBase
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
