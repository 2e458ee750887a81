/*
 * On trigger entry, calls the player controller's GoSingleLane; the collider argument is ignored.
 */
using UnityEngine;

public class SingleLaneTriggerPoint : RoadTriggerPointBase
{
	public override void TriggerPointEnter(Collider col)
	{
        PlayerController.Instance.GoSingleLane();
    }
}
