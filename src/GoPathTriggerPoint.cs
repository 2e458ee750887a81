/*
 * On entry, starts the player along this trigger's RoadPathManager, first pointing the player at a
 * target chosen by the parent road's type. GetRoadList separately returns the world positions of
 * this object's children as path nodes.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class GoPathTriggerPoint : RoadTriggerPointBase
{
	public RoadPathManager roadPathManager;
	 public iTweenPath ipath;
	private List<Vector3> roadList = new List<Vector3>();
	
	void Start()
	{
		// Falls back to a RoadPathManager on this same object when none is assigned; with
		// ExecuteInEditMode this also runs in the editor.
		if(roadPathManager == null)
			roadPathManager = transform.GetComponent<RoadPathManager>();
	}

	public List<Vector3> GetRoadList()
	{
		// One list is reused, so every call returns the same instance and overwrites the previous
		// contents.
		roadList.Clear();
		for(int i = 0; i < transform.childCount; i++)
		{
			roadList.Add(transform.GetChild(i).position);
		}

		return roadList;
	}


	public override void TriggerPointEnter(Collider col)
	{
		RoadType rType = transform.parent.GetComponent<RoadBase>().roadType;

        if (rType == RoadType.LeftRightTurnRoad)
		{
			// The branch is picked by whether this object's name contains "Left" (case-sensitive);
			// the returned transform becomes the player's facing target.
			Transform targetTran = transform.parent.GetComponent<LeftRightTurnRoad>().SetEndPointTran(transform.name.Contains("Left"));
            PlayerController.Instance.SetPlayerDir(targetTran);
		}
		else if(rType == RoadType.SingleTurnRoad)
		{
			Transform targetTran = transform.parent.GetComponent<RoadBase>().endPointTran;
            PlayerController.Instance.SetPlayerDir(targetTran);
		}

		// Y correction is turned off only for left/right turn roads; every other road type,
		// including roads with no direction target, gets it.
		bool isCorrectPlayerY = rType == RoadType.LeftRightTurnRoad ? false : true;
        PlayerController.Instance.GoPath(roadPathManager, isCorrectPlayerY);
			
			
	}
}
