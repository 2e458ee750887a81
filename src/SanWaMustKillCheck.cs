/*
 * Moves a pooled skill object along the player's facing until it has covered
 * GameData.mustKillDistance, then despawns it to ItemPool. While it moves, its trigger applies the
 * must-kill effect to obstacles and to spring items it touches.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class SanWaMustKillCheck : MonoBehaviour {

    private SpawnPool itemPool;

    public void ShowSkill()
    {
        // The pool is looked up on the first call and kept for later ones.
        if (itemPool == null)
        {
            itemPool = PoolManager.Pools["ItemPool"];
        }

        StartCoroutine("CancelItemCheck");
    }

    IEnumerator CancelItemCheck()
    {
        float distance = 0;
        float deltaDis = 0;

        // The direction is read once, so the skill keeps going straight even if the player turns.
        Vector3 skillDir = PlayerController.Instance.GetPlayerDir();

        while (distance < MonoSingletonBase<GameData>.Instance.mustKillDistance)
        {
            // Each frame moves five times the original run speed times the frame time. At speed 10
            // and 0.02 s that is 1 unit a frame, so the last step can go past the distance.
            deltaDis = MonoSingletonBase<GameData>.Instance.origRunSpeed * Time.deltaTime * 5f;
            distance += deltaDis;
            transform.position += deltaDis * skillDir;
            yield return null;
        }

        itemPool.Despawn(transform);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            // Obstacles always take the effect, while other items take it only when they are
            // springs or spring beds.
            if (col.transform.parent.GetComponent<ObstacleBase>() != null)
            {
                ObstacleBase obs = col.transform.parent.GetComponent<ObstacleBase>();
                obs.MustKillEffect(MonoSingletonBase<GameData>.Instance.selectedModelType);
            }
            else
            {
                ItemBase item = col.transform.parent.GetComponent<ItemBase>();

                if (item.itemType == ItemType.Spring || item.itemType == ItemType.SpringBed)
                    item.MustKillEffect(MonoSingletonBase<GameData>.Instance.selectedModelType);
            }
        }
    }
}
