/*
 * On trigger entry, calls the player controller's EnterCliff; the collider argument is ignored.
 */
using UnityEngine;

public class CliffEnterTriggerPoint : RoadTriggerPointBase
{
	public override void TriggerPointEnter(Collider col)
	{
        PlayerController.Instance.EnterCliff();
	}
}
