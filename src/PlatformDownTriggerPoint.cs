/*
 * Remembers the DownObj transform's starting local position and restores it each time this trigger
 * is enabled; entry and exit do nothing. PauseEvent pauses or resumes DOTween tweens on DownObj
 * and ShakeObj together.
 */
using UnityEngine;
using DG.Tweening;

public class PlatformDownTriggerPoint : RoadTriggerPointBase
{
	public Transform DownTran;
	public Transform ShakeTran;
	private Vector3 localPos;

	void Awake()
	{
		// Falls back to a sibling named DownObj and to its child ShakeObj when they are not
		// assigned.
		if (DownTran == null)
			DownTran = transform.parent.Find("DownObj");
		if (ShakeTran == null)
			ShakeTran = DownTran.Find("ShakeObj");
		// Captured in Awake, which Unity runs before the first OnEnable, so the first restore
		// leaves the position unchanged.
		localPos = DownTran.localPosition;
	}

	void OnEnable()
	{
		DownTran.localPosition = localPos;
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
        {
            DownTran.DOPause();
            ShakeTran.DOPause();
        }
        else
        {
            DownTran.DOPlay();
            ShakeTran.DOPlay();
        }
	}
}
