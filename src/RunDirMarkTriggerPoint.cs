/*
 * On the first entry after being enabled, records the player's direction and hands it to the
 * linked hang triggers, reversed for faceHang; later entries make the player run forward in that
 * recorded direction.
 */
using UnityEngine;

public class RunDirMarkTriggerPoint : RoadTriggerPointBase {
	
	public HangTriggerPoint faceHang;
	public HangTriggerPoint backHang;
	public HangRoadEnterTriggerPoint hangRoadEnter;

	private Vector3 playerCurDir = Vector3.zero;

	public override void TriggerPointEnter(Collider col)
	{
		// Vector3.zero means no direction recorded yet; OnEnable and OnDisable reset it so a
		// re-enabled road records afresh.
		if(playerCurDir == Vector3.zero)
		{
			playerCurDir = PlayerController.Instance.GetPlayerDir();

			backHang.hangDir = playerCurDir;
			faceHang.hangDir = -playerCurDir;
			hangRoadEnter.curPlayerDir = playerCurDir;
		}
		else
		{		
            PlayerController.Instance.RunForward(playerCurDir);
		}
	}

	void OnEnable()
	{
		playerCurDir = Vector3.zero;
	}

	void OnDisable()
	{
		playerCurDir = Vector3.zero;
	}
}
