/*
 * At Start, classifies this point's lane from its local x: at most -1.8 is Left, at least 1.8 is
 * Right, otherwise Center; e.g. 2.0 gives Right.
 */
using UnityEngine;

public class RoadSafeRebornPoint : MonoBehaviour 
{
	public LaneType laneType = LaneType.Center;

	void Start()
	{
		if(transform.localPosition.x <= -1.8f)
			laneType = LaneType.Left;
		else if(transform.localPosition.x >= 1.8f)
			laneType = LaneType.Right;
		else
			laneType = LaneType.Center;
	}
}
