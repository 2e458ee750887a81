/*
 * Item-tagged colliders entering this trigger play their parent ItemBase's absorb animation toward
 * here.
 */
using UnityEngine;

public class MagnetCheck : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag("Item"))
		{
			col.transform.parent.GetComponent<ItemBase>().UseAbsorbAnim(transform, 1f);
		}
	}
}
