using UnityEngine;

/// <summary>
/// Applies the base rewards, shows the coin particle on the player, then deactivates the prop.
/// </summary>
public class SpaceLeafProp : SpacePropBase
{
    public override void GetItem()
    {
        base.GetItem();
        SpacePlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetSpaceCoin, true, 1);
        HideObj();
    }
}
