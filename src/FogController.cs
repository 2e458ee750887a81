/*
 * Blends the scene fog colour, fog start and end distances, and the main camera's background
 * colour to a preset for each environment, each over 3 seconds. A call for the environment already
 * set does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class FogController : MonoBehaviour
{
	public static FogController Instance;
	
	/// <summary>
	/// Starts at the enum's zero value, so a first request equal to that value changes nothing.
	/// </summary>
	private EnvironmentType curEnvironmentType;

	private void Awake ()
	{
		Instance = this;
	}

	public void ChangeFog (EnvironmentType environmentType)
	{
		if (environmentType == curEnvironmentType)
			return;
		curEnvironmentType = environmentType;
		switch (curEnvironmentType) {
		case EnvironmentType.JiaoWai:
			// The camera is given the same colour as the fog, so distant geometry fades into the
			// background.
			DOTween.To (() => RenderSettings.fogColor, x => RenderSettings.fogColor = x, new Color (39f / 255, 190f / 255, 212f / 255), 3);
			DOTween.To (() => RenderSettings.fogStartDistance, x => RenderSettings.fogStartDistance = x, 70, 3);
			DOTween.To (() => RenderSettings.fogEndDistance, x => RenderSettings.fogEndDistance = x, 190, 3);
			Camera.main.DOColor (new Color (39f / 255, 190f / 255, 212f / 255), 3);
			break;
		case EnvironmentType.RongYan:
			DOTween.To (() => RenderSettings.fogColor, x => RenderSettings.fogColor = x, new Color (81f / 255, 47f / 255, 167f / 255), 3);
			DOTween.To (() => RenderSettings.fogStartDistance, x => RenderSettings.fogStartDistance = x, 70, 3);
			DOTween.To (() => RenderSettings.fogEndDistance, x => RenderSettings.fogEndDistance = x, 190, 3);
			Camera.main.DOColor (new Color (81f / 255, 47f / 255, 167f / 255), 3);
			break;
		case EnvironmentType.SenLin:
			DOTween.To (() => RenderSettings.fogColor, x => RenderSettings.fogColor = x, new Color (60f / 255, 182f / 255, 1), 3);
			DOTween.To (() => RenderSettings.fogStartDistance, x => RenderSettings.fogStartDistance = x, 50, 3);
			DOTween.To (() => RenderSettings.fogEndDistance, x => RenderSettings.fogEndDistance = x, 190, 3);
			Camera.main.DOColor (new Color (60f / 255, 182f / 255, 1), 3);
			break;
		case EnvironmentType.ShanDong:
			DOTween.To (() => RenderSettings.fogColor, x => RenderSettings.fogColor = x, new Color (0, 171f / 255, 1), 3);
			DOTween.To (() => RenderSettings.fogStartDistance, x => RenderSettings.fogStartDistance = x, 50, 3);
			DOTween.To (() => RenderSettings.fogEndDistance, x => RenderSettings.fogEndDistance = x, 190, 3);
			Camera.main.DOColor (new Color (0, 171f / 255, 1), 3);
			break;
		// Null is still recorded as current but leaves the fog as it is, so the next environment
		// tweens from the present values.
		case EnvironmentType.Null:
			break;
		}
	}
}
