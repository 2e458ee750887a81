/*
 * On trigger entry, calls the player controller's StopSingleLane; the collider argument is
 * ignored.
 */
using UnityEngine;

public class SingleLaneEndTriggerPoint : RoadTriggerPointBase
{
    public override void TriggerPointEnter(Collider col)
    {
        PlayerController.Instance.StopSingleLane();
    }
}
