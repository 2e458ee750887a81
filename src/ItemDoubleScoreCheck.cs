/*
 * Works like the coin version but for Score pickups: a Score item's model tweens to 1.5 times unit
 * scale in 0.2 seconds, and anything else is skipped.
 */
using UnityEngine;
using DG.Tweening;

public class ItemDoubleScoreCheck : MonoBehaviour
{
    private PropBase propBase = null;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Item"))
        {
            propBase = col.transform.parent.GetComponent<PropBase>();
			if (propBase == null 
			    || propBase.itemType != ItemType.Score 
			    || propBase.modelTran == null)
            {
                return;
            }
            propBase.modelTran.DOScale(Vector3.one * 1.5f, 0.2f);
        }
    }
}
