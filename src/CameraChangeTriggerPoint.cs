/*
 * When a collider enters this trigger, sets the shared camera controller to the configured
 * cameraType.
 */
using UnityEngine;

public class CameraChangeTriggerPoint : RoadTriggerPointBase
{
	public CameraType cameraType = CameraType.Normal;

	public override void TriggerPointEnter(Collider col)
	{
        CameraController.Instance.SetCameraType(cameraType);		
	}
}
