/*
 * Clears item-tagged objects this trigger touches. HaMaJing and BianFuJing obstacles get
 * MustKillEffect with the selected model type, other obstacles are collected through GetItem, and
 * Spring or SpringBed items are killed. clearPS is played and stopped by outside calls.
 */
using UnityEngine;

public class ClearCheck: MonoBehaviour
{
	public ParticleSystem clearPS;
	public void ShowClearParticle()
	{
		clearPS.Play();
	}
	
	public void StopClearParticle()
	{
		clearPS.Stop();
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Item"))
		{
			ObstacleBase obstacle = col.transform.parent.GetComponent<ObstacleBase>();
			if (obstacle != null)
			{
				if (obstacle.itemType == ItemType.HaMaJing || obstacle.itemType == ItemType.BianFuJing)
				{
					obstacle.MustKillEffect(GameData.Instance.selectedModelType);
				}
				else
				{
					obstacle.GetItem();
				}
			}
			else
			{
				ItemBase item = col.transform.parent.GetComponent<ItemBase>();
				if (item.itemType == ItemType.Spring || item.itemType == ItemType.SpringBed)
				{
					item.MustKillEffect(GameData.Instance.selectedModelType);
				}
			}
		}
	}

}
