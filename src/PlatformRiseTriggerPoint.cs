/*
 * Holds a list of rotateRoads transforms; entering the trigger does nothing here.
 */
using UnityEngine;

public class PlatformRiseTriggerPoint : RoadTriggerPointBase
{
	public Transform[] rotateRoads;

	public override void TriggerPointEnter(Collider col)
	{
	}
}
