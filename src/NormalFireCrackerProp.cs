/*
 * Pickup that launches a pooled firework ahead of it. GetItem hides the prop, keeps its world
 * position as the launch point, snaps its local x to zero, and aims the firework forwardLen ahead
 * of that centered spot.
 */
using PathologicalGames;
using UnityEngine;

public class NormalFireCrackerProp : PropBase
{
    private SpawnPool itemPool;

    public float forwardLen;

    private bool isChecking;

    public override void Init()
    {
        base.Init();
        this.itemPool = PoolManager.Pools["ItemPool"];
        this.isChecking = true;
    }
    public override void GetItem()
    {
        base.GetItem();
        this.isChecking = false;
        this.HideObj();
        Vector3 pickupPos = base.transform.position;
        Vector3 localPosition = base.transform.localPosition;
        // The aim point is taken after this snap, so it lies on the parent's center line while the
        // launch still starts from the original side position.
        localPosition.x = 0f;
        base.transform.localPosition = localPosition;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.LaunchFire);
        Transform fireworkTran = this.itemPool.Spawn("NormalFireCrackerFlyAttackProp");
        fireworkTran.position = pickupPos;
        fireworkTran.GetComponent<NormalFireCrackerFlyAttackProp>().SetFire(base.transform.position + base.transform.forward * forwardLen);
    }
}
