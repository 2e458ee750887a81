/*
 * On trigger entry, calls the player controller's PreEnterCliff; the collider argument is ignored.
 */
using UnityEngine;

public class CliffPreEnterTriggerPoint : RoadTriggerPointBase
{
    public override void TriggerPointEnter(Collider col)
    {
		PlayerController.Instance.PreEnterCliff();

	}
}
