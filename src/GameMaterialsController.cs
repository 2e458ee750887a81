/*
 * Drives a curved-world effect by writing _TurnOnCurve and _UVOffset into every non-null material
 * in materialList. The value written to _UVOffset is curveOffset, which is tweened between zero
 * and (-1, -0.5, 0, 0) depending on the road type. While a tween runs, isRealTimeControl lets
 * LateUpdate push values every frame, and pausing the game pauses the tween through
 * GameStateChangeEvent. Disabling the component or quitting writes the flat values back.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class GameMaterialsController : MonoBehaviour
{
	public static GameMaterialsController Instance;
	public List<string> pathList = new List<string> ();
	public List<Material> materialList = new List<Material> ();
	public Vector4 curveOffset = Vector4.zero;
	public float curveDis = 1000;
	public bool isRresh;
	[Space(20)]
	public bool isRealTimeControl;
	public bool turnOnCurve;

	[SerializeField]
	RoadType curRoadType = RoadType.SpaceRoad;
	// Use this for initialization
	void Awake ()
	{
		Instance = this;
		curRoadType = RoadType.SpaceRoad;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (isRealTimeControl && !GameData.Instance.IsPause) {
			ChangeMatrials ();
		}
	}
	
	void OnDisable ()
	{
		turnOnCurve = false;
		curveOffset = Vector4.zero;
		ChangeMatrials ();
	}
	
	void OnApplicationQuit ()
	{
		turnOnCurve = false;
		curveOffset = Vector4.zero;
		ChangeMatrials ();
	}

	void ChangeMatrials ()
	{
		for (int i = 0; i < materialList.Count; i++) {
			if (materialList [i] == null)
				continue;
			materialList [i].SetFloat ("_TurnOnCurve", turnOnCurve ? 1 : 0);
			materialList [i].SetVector ("_UVOffset", curveOffset);
		}
	}

	public void ChangeCurve (RoadType roadtype)
	{
		// Boss mode and TiaoZhan mode leave the curve unchanged.
		if (BossManager.Instance.isBossModel)
			return;
		if (PlayerData.Instance.GetGameMode().CompareTo(PlayerData.GameMode.TiaoZhan.ToString()) == 0)
			return;
		Debug.Log ("roadtype: " + roadtype);
		if (roadtype == curRoadType)
			return;
		curRoadType = roadtype;
		switch (curRoadType) {
		case RoadType.StraightRoad:
		case RoadType.LeftRightTurnRoad:
		case RoadType.SkyRoad:
		case RoadType.BridgeRoad:
			ChangeToCurve ();
			break;
		case RoadType.SingleLaneRoad:
		case RoadType.SingleTurnRoad:
		case RoadType.ClimbUpRoad:
		case RoadType.Cliff:
		case RoadType.SpaceRoad:
			ChangeToStright ();
			break;
		}
	}

	public void ChangeToStright ()
	{
		isRealTimeControl = true;
		// The curve stays on during the 3-second return to zero. OnComplete then switches it off
		// and writes the final values once.
		turnOnCurve = true;		// 开启曲面开关
		// A curve tween still running would fight this one over curveOffset.
		DOTween.Kill ("ChangeCurve");
		DOTween.To (() => curveOffset, x => curveOffset = x, Vector4.zero, 3).OnComplete (() => {
			isRealTimeControl = false;
			turnOnCurve = false;
			ChangeMatrials ();
		}).SetId ("ChangeCurve");
		// Removing before adding keeps the handler subscribed only once, however many times the
		// road type changes.
		GameData.Instance.GameStateChangeEvent -= GameStateChange;
		GameData.Instance.GameStateChangeEvent += GameStateChange;
	}

	public void ChangeToCurve ()
	{
		isRealTimeControl = true;
		turnOnCurve = true;
		DOTween.Kill ("ChangeCurve");
		DOTween.To (() => curveOffset, x => curveOffset = x, new Vector4 (-1, -0.5f, 0, 0), 10).OnComplete (() => {
			// The curve stays on afterwards; only per-frame pushing stops.
			isRealTimeControl = false;
		}).SetId ("ChangeCurve");
		GameData.Instance.GameStateChangeEvent -= GameStateChange;
		GameData.Instance.GameStateChangeEvent += GameStateChange;
	}

	void GameStateChange (bool ispause, bool isgameend)
	{
		if (ispause) {
			DOTween.Pause ("ChangeCurve");
		} else {
			DOTween.Play ("ChangeCurve");
		}
	}
}
