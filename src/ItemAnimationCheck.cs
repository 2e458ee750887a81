using UnityEngine;

public class ItemAnimationCheck:MonoBehaviour
{
	private float sweepDistance = 70f;
    /// <summary>
    /// Starts the animation of the parent ItemBase of each item-tagged collider entering this
    /// trigger.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Item")
        {
			col.transform.parent.GetComponent<ItemBase>().PlayItemAnimation();
        }
    }
}
