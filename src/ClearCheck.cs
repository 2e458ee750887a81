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
			// The tagged collider is a child, so the component is read from its parent.
			ObstacleBase item1 = col.transform.parent.GetComponent<ObstacleBase>();
			if (item1 != null)
			{
				// Toad and bat monsters get the forced kill; other obstacles are collected through
				// GetItem.
				if (item1.itemType == ItemType.HaMaJing || item1.itemType == ItemType.BianFuJing)
				{
					item1.MustKillEffect(GameData.Instance.selectedModelType);
				}
				else
				{
					item1.GetItem();
				}
			}
			else
			{
				ItemBase item2 = col.transform.parent.GetComponent<ItemBase>();
				// Of the non-obstacle items, only springs and spring beds are handled here.
				if (item2.itemType == ItemType.Spring || item2.itemType == ItemType.SpringBed)
				{
					item2.MustKillEffect(GameData.Instance.selectedModelType);
				}
			}
		}
	}

}
