/*
 * Gives a fork road two exits and copies the chosen exit's position and rotation into the shared
 * endPointTran, with the left exit set by Init.
 */
using UnityEngine;

public class LeftRightTurnRoad : RoadBase
{
	// 左右道路终点
	public Transform leftEndPointTran;
	public Transform rightEndPointTran;

	// 左道路道路行进路线管理
	public RoadPathManager leftRoadPathManager;
	// 右道路道路行进路线管理
	public RoadPathManager rightRoadPathManager;

	public override void Init (int id)
	{
		base.Init (id);
		SetEndPointTran (true);
	}

	/// <summary>
	/// Returns the moved endPointTran, so anything that reads the end point afterwards gets the
	/// chosen branch.
	/// </summary>
	public Transform SetEndPointTran (bool left)
	{
		if (left) {
			endPointTran.position = leftEndPointTran.position;
			endPointTran.rotation = leftEndPointTran.rotation;
		} else {
			endPointTran.position = rightEndPointTran.position;
			endPointTran.rotation = rightEndPointTran.rotation;
		}
		return endPointTran;
	}
}
