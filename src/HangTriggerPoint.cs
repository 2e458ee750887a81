/*
 * Starts a hang in hangDir on entry and ends it on exit; hangDir is set by RunDirMarkTriggerPoint.
 */
using UnityEngine;

public class HangTriggerPoint : RoadTriggerPointBase
{
    public bool isFirstHangTrigger = false;
    private float overHigh = 0;
    [HideInInspector]
    public Vector3 hangDir;

	public override void TriggerPointEnter(Collider col)
    {
        // Only a first hang trigger passes a height: its y plus half the collider's world height,
        // e.g. y 3 and height 2 give 4; a second entry without an exit passes 0.
        if (isFirstHangTrigger && overHigh == 0)
        {
            BoxCollider thisBox = GetComponent<BoxCollider>();
            overHigh = transform.position.y + thisBox.bounds.size.y / 2;
        }
        else
        {
            overHigh = 0;
        }

        PlayerController.Instance.Hang(hangDir, overHigh);		
	}

	public override void TriggerPointExit(Collider col)
	{
        PlayerController.Instance.HangExit();
        overHigh = 0;
	}
}
