/*
 * Drops a mission banner in from above, holds it, then moves it off the opposite side with one
 * DOTween sequence, and hides the object when the sequence ends. Init registers the instance and
 * pause handling through GameData's state event. FinishShow unregisters that handler, so Init must
 * run again before a later Show for pausing to keep working.
 */
using DG.Tweening;
using UnityEngine;

public class ShowMission : MonoBehaviour
{

	public static ShowMission Instance;


	public EasyFontTextMesh ContentText;


	public tk2dSprite MissionIcon;

	private float HidePosY = 1000f;

	private float TargetPosY;

	private Sequence sq;

	public void Init()
	{
		Instance = this;
		MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= GameStateChange;
		MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += GameStateChange;
	}

	public void SetMissionText(string text)
	{
		ContentText.text = text;
	}

	public void SetMissionIcon(string iconName)
	{
		MissionIcon.SetSprite(iconName);
	}

	public void Show()
	{
		transform.localPosition = new Vector3(0f, HidePosY, 0f);
		gameObject.SetActive(true);
		// A banner still running from an earlier Show is killed, so its FinishShow cannot hide
		// this one.
		DOTween.Kill("MissionSequence");
		sq = DOTween.Sequence().SetId("MissionSequence");
		// The banner starts at y 1000 and bounces to TargetPosY in 1.5 s.
		sq.Append(transform.DOLocalMove(new Vector3(transform.localPosition.x, TargetPosY, transform.localPosition.z), 1.5f).SetEase(Ease.OutBounce));
		// After a 2 s hold it exits to y -1000, so the whole run takes 5 s.
		sq.Append(transform.DOLocalMove(new Vector3(transform.localPosition.x, 0f - HidePosY, transform.localPosition.z), 1.5f).SetEase(Ease.OutBounce).SetDelay(2f));
		sq.OnComplete(FinishShow);
		sq.Play();
	}

	private void FinishShow()
	{
		MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= GameStateChange;
		gameObject.SetActive(false);
	}

	private void GameStateChange(bool ispause, bool isend)
	{
		if (ispause)
		{
			if (sq != null)
			{
				sq.Pause();
			}
		}
		else if (sq != null)
		{
			sq.Play();
		}
	}
}
