using UnityEngine;

public class EnlargeCheck:MonoBehaviour
{
    /// <summary>
    /// Collects each item-tagged object entering this trigger through GetItem, unless the item is
    /// flagged isUseAbsorbing.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
			ItemBase item = col.transform.parent.GetComponent<ItemBase>();
			if(item.isUseAbsorbing)
			{
				return;
			}
	        item.GetItem();
        }
    }
}
