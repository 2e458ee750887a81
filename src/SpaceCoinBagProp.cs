/*
 * Coin-bag pickup that plays the coin sound and the player's coin particle, then hides itself. It
 * skips the base reward logic and the base pickup animation.
 */
using UnityEngine;

public class SpaceCoinBagProp : SpacePropBase
{
    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetCoin);
        SpacePlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetSpaceCoin, true, 1);
        HideObj();
    }

    public override void PlayItemAnimation()
    {
        return;
    }

    public override void Reset()
    {
        base.Reset();
    }
}
