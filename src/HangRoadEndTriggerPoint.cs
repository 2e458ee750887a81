/*
 * Calls ExitHangRoad when a collider enters and AfterExitHangRoad when it leaves, so the player
 * controller sees both edges.
 */
using UnityEngine;

public class HangRoadEndTriggerPoint : RoadTriggerPointBase {

    public override void TriggerPointEnter(Collider col)
    {

		PlayerController.Instance.ExitHangRoad();		
	}
	public override void TriggerPointExit(Collider col)
	{
        PlayerController.Instance.AfterExitHangRoad();
	}
}
