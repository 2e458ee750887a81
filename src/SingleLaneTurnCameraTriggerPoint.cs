/*
 * Turns the player's camera to SingleLane when this object's name contains "Start"
 * (case-sensitive), and back to Normal for any other name.
 */
using UnityEngine;

public class SingleLaneTurnCameraTriggerPoint : RoadTriggerPointBase
{

	public override void TriggerPointEnter(Collider col)
	{
        if (transform.name.Contains("Start"))
        {			
            PlayerController.Instance.TurnSingleLaneCamera(CameraType.SingleLane);

        }
        else
        {
            PlayerController.Instance.TurnSingleLaneCamera(CameraType.Normal);
        }
    }
}
