/*
 * On entry, passes curPlayerDir, which RunDirMarkTriggerPoint fills in, to EnterHangRoad.
 */
using UnityEngine;

public class HangRoadEnterTriggerPoint : RoadTriggerPointBase
{
    public Vector3 curPlayerDir = Vector3.zero;

	public override void TriggerPointEnter(Collider col)
	{
		PlayerController.Instance.EnterHangRoad(curPlayerDir);
	}

}
