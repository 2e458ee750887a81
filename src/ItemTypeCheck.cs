/*
 * Counts items entering this trigger by type. Each item-tagged collider whose parent ItemBase is
 * not flagged isHurtPlayer increments one per-type counter on GameData.Instance.
 */
using UnityEngine;
using PathologicalGames;

public class ItemTypeCheck:MonoBehaviour
{
    private SpawnPool itemPool;
    private ItemBase item;

    void Start()
    {
	    if(itemPool == null)
	    {
	        itemPool = PoolManager.Pools["ItemPool"];
	    }
    }	
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
	        item = col.transform.parent.GetComponent<ItemBase>();
            // Items flagged as hurting the player add to no counter.
            if(!item.isHurtPlayer)
            {
                CalculateItemCount(item.itemType);
            }
        }
    }

    /// <summary>
    /// Maps item types to GameData counters. CarObstacle and MovingCar share JumpCarCount, ladder
    /// and truck obstacles feed BusObstacleCount and TuoBusObstacleCount, and a type not listed
    /// here changes nothing.
    /// </summary>
    private void CalculateItemCount(ItemType type)
    {
        switch(type)
        {
            case ItemType.JumpObstacle:
                GameData.Instance.JumpObstacleCount++;
                break;
            case ItemType.RollObstacle:
                GameData.Instance.RollObstacleCount++;
                break;
            case ItemType.LadderObstacle:
                GameData.Instance.BusObstacleCount++;
                break;
            case ItemType.TruckObstacle:
                GameData.Instance.TuoBusObstacleCount++;
                break;
            case ItemType.CarObstacle:
            case ItemType.MovingCar:
                GameData.Instance.JumpCarCount++;
                break;
            case ItemType.RollStone:
                GameData.Instance.DodgeRollStoneCount++;
                break;
            case ItemType.PortraitStone:
                GameData.Instance.DodgePortraitstoneCount++;
                break;
        }
    }
}
