/*
 * Shows the running score and the score multiplier by subscribing to GameData events each time the
 * object is enabled. Each new score total starts a one-second tween of TempScore, and every tween
 * update writes the rounded-up value into the score text. In "WuJin" mode, reaching or passing the
 * stored best score triggers a one-time drop-and-shrink animation of the max-score icon.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ScoreCount : MonoBehaviour
{

	public tk2dTextMesh scoreMultiText;


	public tk2dTextMesh scoreCountText;


	public GameObject maxScoreIcon;


	private float WuJinHighestScore;

	[HideInInspector]public float TempScore;

	private void OnEnable()
	{
		// Removing the handlers before adding them stops repeated enables from registering each
		// handler twice.
		MonoSingletonBase<GameData>.Instance.ScoreCountEvent -= ScoreCountChange;
		MonoSingletonBase<GameData>.Instance.ScoreMultipleEvent -= ScoreMultiChange;
		MonoSingletonBase<GameData>.Instance.ScoreCountEvent += ScoreCountChange;
		MonoSingletonBase<GameData>.Instance.ScoreMultipleEvent += ScoreMultiChange;
		WuJinHighestScore = SingletonBase<PlayerData>.Instance.GetWuJinHighestScroe();
	}

	private void ScoreCountChange(float scoreNum)
	{
		// Killing the running tween by its id lets a new total restart the count from the value
		// currently shown, so tweens never stack.
		DOTween.Kill("ScoreTweener");
		DOTween.To(() => TempScore, delegate(float x)
		{
			TempScore = x;
		}, scoreNum, 1f).SetId("ScoreTweener").OnUpdate(ScoreUpdate);
		if (SingletonBase<PlayerData>.Instance.GetGameMode().CompareTo("WuJin") == 0 && scoreNum >= WuJinHighestScore)
		{
			ShowMaxScoreIcon();
		}
	}

	private void ScoreUpdate()
	{
		scoreCountText.text = Mathf.CeilToInt(TempScore).ToString();
	}

	private void ScoreMultiChange(float scoreMulti)
	{
		// The cast truncates the multiplier, so 1.9 hides the text while 2 shows "X2".
		if ((int)scoreMulti == 1)
		{
			scoreMultiText.gameObject.SetActive(false);
			return;
		}
		scoreMultiText.gameObject.SetActive(true);
		scoreMultiText.text = "X" + scoreMulti;
	}

	private void ShowMaxScoreIcon()
	{
		// The activeSelf check makes the icon animate only once, and a stored best of zero skips
		// it.
		if (!maxScoreIcon.activeSelf && WuJinHighestScore != 0f)
		{
			maxScoreIcon.SetActive(true);
			maxScoreIcon.transform.DOLocalMove(maxScoreIcon.transform.localPosition + new Vector3(0f, -300f, 0f), 1f).SetEase(Ease.OutBounce).From();
			maxScoreIcon.transform.DOScale(new Vector3(5f, 5f, 5f), 1f).SetEase(Ease.OutBounce).From();
		}
	}
}
