/*
 * Restores this object's starting local position whenever it is re-enabled, and PauseEvent pauses
 * or resumes its DOTween tweens; entry and exit do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class PlatformTriggerPoint : RoadTriggerPointBase 
{
	private Vector3 localPos;
	void Awake()
	{
		localPos = transform.localPosition;
	}
	
	void OnEnable()
	{
		transform.localPosition = localPos;
	}

	public override void TriggerPointEnter(Collider col)
	{
	}


	public override void TriggerPointExit(Collider col)
	{
	}
	
	void PauseEvent(bool isPause)
	{
		
        if (isPause)
            transform.DOPause();
        else
            transform.DOPlay();
	}
}
