/*
 * On trigger entry, calls the player controller's ExitCliff; the collider argument is ignored.
 */
using UnityEngine;

public class CliffEndTriggerPoint : RoadTriggerPointBase
{
    public override void TriggerPointEnter(Collider col)
    {
		PlayerController.Instance.ExitCliff();	
	}
}
