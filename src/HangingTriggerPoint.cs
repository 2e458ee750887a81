/*
 * Sets the player controller's isClimbing flag while a collider is inside this trigger and clears
 * it on exit.
 */
using UnityEngine;

public class HangingTriggerPoint : RoadTriggerPointBase
{
	public override void TriggerPointEnter(Collider col)
    {
        PlayerController.Instance.isClimbing = true;
    }
	public override void TriggerPointExit(Collider col)
    {
        PlayerController.Instance.isClimbing = false;
    }
}
