/*
 * On trigger entry, calls the player controller's StopGoPath; the collider argument is ignored.
 */
using UnityEngine;

public class GoPathEndTriggerPoint : RoadTriggerPointBase 
{
	public override void TriggerPointEnter(Collider col)
	{
        PlayerController.Instance.StopGoPath();		
	}
}
