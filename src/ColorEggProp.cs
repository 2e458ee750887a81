using UnityEngine;
//彩蛋道具
public class ColorEggProp : PropBase
{
    /// <summary>
    /// The egg hides in three cases: the ShenHe pay version, an inactive event, or a random roll
    /// above the event probability. A probability of 0.3 shows it about 30% of the time.
    /// </summary>
    public override void Init()
    {
        base.Init();
        if (PlatformSetting.Instance.PayVersionType == PayVersionItemType.ShenHe)
        {
            gameObject.SetActive(false);
            return;
        }
        if (!ExchangeActivityData.Instance.GetActivityEnable())
        {
            gameObject.SetActive(false);
            return;
        }
        if (Random.value > ExchangeActivityData.Instance.GetProbability())
        {
            gameObject.SetActive(false);
            return;
        }
    }
    public override void GetItem()
    {
        base.GetItem();
        if(MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCliffCoin);
        else
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCoin);

        HideObj();

        // Count goes up before the pickup display is shown.
        MonoSingletonBase<GameData>.Instance.curEggCount++;

        DropItemManager.Instance.ShowGetColorEgg();
    }
}
