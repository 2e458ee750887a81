/*
 * Flies a mission icon from (0, -160, 0) to pos over 0.5 seconds, then despawns itself into the
 * ItemPool spawn pool. Any earlier tween on the transform is killed first, so a restart does not
 * overlap an old one.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;

public class UIMissinAnim : MonoBehaviour
{
    public tk2dSprite icon;
    private SpawnPool itemPool;

    public void Anim(Vector3 pos,string missionIconSprite)
    {
        if(itemPool == null)
        {
            itemPool = PoolManager.Pools["ItemPool"];
        }
        icon.SetSprite(missionIconSprite);
        transform.localPosition = new Vector3(0, -160, 0);
        gameObject.SetActive(true);
        transform.DOKill(false);
        transform.DOLocalMove(pos,0.5f).OnComplete(Reset);
    }

    private void Reset()
    {
        itemPool.Despawn(transform);
    }
}
