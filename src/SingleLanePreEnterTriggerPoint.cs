/*
 * On trigger entry, calls the player controller's GoPreSingleLane; the collider argument is
 * ignored.
 */
using UnityEngine;

public class SingleLanePreEnterTriggerPoint : RoadTriggerPointBase
{
	public override void TriggerPointEnter(Collider col)
	{
        PlayerController.Instance.GoPreSingleLane();
	}
}
