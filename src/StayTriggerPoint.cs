/*
 * On trigger entry, calls the player controller's Stay; the collider argument is ignored.
 */
using UnityEngine;

public class StayTriggerPoint : RoadTriggerPointBase
{
	public override void TriggerPointEnter(Collider col)
    {
        PlayerController.Instance.Stay();
    }

}
