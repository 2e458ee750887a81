/*
 * Builds the ground track as a chain of Section objects, taking section IDs from a list and
 * placing each new section at the previous one's end point. Init picks the ID list from the test
 * settings or the player's game mode. It then fills the item cache, places the first section and
 * schedules CreateNextSection for 1.5 seconds later. Roads register through AddRoad and leave
 * through RemoveRoad. Leaving a road recycles the oldest left road into the "RoadPool" pool and
 * can add another section. The respawn, fly-down and height queries all read the road stored under
 * GameData.Instance.CurRoadIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class CreateSectionManage : MonoBehaviour
{
	public static CreateSectionManage Instance;
	/// <summary>
	/// Section IDs in placement order. In test mode with testSectionIDs, the array is appended 100
	/// times to whatever the list already holds.
	/// </summary>
	List<string> sectionIDList = new List<string> ();

	List<Section> sectionList = new List<Section> ();

	public Transform setionPrefab;
	/// <summary>
	/// Index in sectionIDList of the last section placed. The first section uses index 0, and Init
	/// does not reset this value.
	/// </summary>
	int sectionIndex = 0;
	int levelID;
	public bool isTestModel;
	public bool isTestSelfLocalData;
	public bool isTestLoop;
	public bool donotUsetMustKill;
	public int testLevel;
	public string[] testSectionIDs;

	/// <summary>
	/// Raised by AddRoadCount and lowered each time a road is recycled. RemoveRoad compares it with
	/// GlobalConst.MaxRoadCount to decide whether to build another section.
	/// </summary>
	int curRoadCount;

	[HideInInspector]
	public int roadIndex=1;
	/// <summary>
	/// Roads currently registered, keyed by roadId. roadList holds removed roads that are waiting
	/// to be recycled.
	/// </summary>
	Hashtable roadTable = new Hashtable ();
	List<RoadBase> roadList = new List<RoadBase> ();

	[Space(10)]
	public int propGroupId=10003;

	void Awake ()
	{
		Instance = this;
	}
	SpawnPool roadPool;
	public void Init ()
	{
		// The pool named "RoadPool" must already exist when Init runs.
		roadPool = PoolManager.Pools ["RoadPool"];
		GlobalConst.HasLeftRightTurnRoad = false;
		roadIndex = 1;
		roadTable.Clear ();
		roadList.Clear ();
		if (isTestModel) {
			if (testLevel != 0) {
				levelID = testLevel;
				if (isTestSelfLocalData) {
					SelfLocalGameLevelData.Instance.InitData ();
					sectionIDList = SelfLocalGameLevelData.Instance.GetSectionIDList (levelID);
				} else {	
					sectionIDList = LevelRoadData.Instance.GetSectionIDList (levelID);
				}
			} else {
				if (testSectionIDs != null && testSectionIDs.Length > 0) {
					// With two test IDs, this makes 200 entries before CreateNextSection starts
					// alternating between the last two.
					for (int j = 0; j < 100; j++)
						for (int i = 0; i < testSectionIDs.Length; i++) {
							sectionIDList.Add (testSectionIDs [i]);
						}
				}
			}
		} else {
			if (PlayerData.Instance.IsWuJinGameMode ()) {
				levelID = 88888;
				sectionIDList = LevelRoadData.Instance.GetSectionIDList (levelID);
				if (sectionIDList.Count < 1) {
					Debug.LogError ("no ID Exist");
					levelID = 10000;
					// When the list is empty, this fallback adds "3001" 100 times.
					for (int j = 0; j < 100; j++)
						sectionIDList.Add ("3001");
				}
			} else if(PlayerData.Instance.GetGameMode() == PlayerData.GameMode.TiaoZhan.ToString()){
				levelID = PlayerData.Instance.GetTiaoZhanLevel();
				sectionIDList = LevelRoadData.Instance.GetSectionIDList (levelID);
			} else {
				levelID = PlayerData.Instance.GetSelectedLevel ();
				sectionIDList = LevelRoadData.Instance.GetSectionIDList (levelID);
				// If level 1 also has no IDs, sectionIDList[0] below has nothing to read.
				if (sectionIDList.Count < 1) {
					Debug.LogError ("no ID Exist");
					levelID = 1;
					sectionIDList = LevelRoadData.Instance.GetSectionIDList (levelID);
				}
			}
		}
		Debug.Log ("开始LevelID : " + levelID + " TestMode:" + isTestModel + " 自身本地数据：" + isTestSelfLocalData);
		
		// Runs before any section is created, so Section.itemCacheTable is already filled when the
		// first section is built.
		PreLoadItemDataToCache ();
		Section firstSection = CreateSection (sectionIDList [0], true);
		firstSection.transform.position = new Vector3 (0, 0, -50);
		firstSection.transform.eulerAngles = Vector3.zero;
		firstSection.StartCreate (false);
		
		// The first section is placed now; the second is added 1.5 seconds later.
		Invoke ("CreateNextSection", 1.5f);
	}
	
	Section CreateSection (string ID, bool fSection)
	{
		Transform tmpTran = Instantiate (setionPrefab);
		tmpTran.parent = transform;
		Section section = tmpTran.GetComponent<Section> ();
		section.InitByID (ID, fSection);
		sectionList.Add (section);
		return section;
	}
	
	public void CreateNextSection ()
	{
		// Moves forward through the list and then swaps between the last two IDs. With 5 IDs, the
		// index runs 1 to 4 and then goes 3, 4, 3, 4.
		if (sectionIndex <= (sectionIDList.Count - 2))
			++sectionIndex;
		else
			sectionIndex = sectionIDList.Count - 2;
		Section tmpSection = CreateSection (sectionIDList [sectionIndex], false);
		// The section just created is last in the list, so Count - 2 is the one it must attach to.
		Section prevSection = sectionList [sectionList.Count - 2];
		prevSection.SetEndPointTran ();
		tmpSection.transform.position = prevSection.endPos;
		tmpSection.transform.eulerAngles = prevSection.endEulerAngles;
		tmpSection.StartCreate (false);
	}
	
	// 回收上一段节区
	public void RecyclePreSection ()
	{
		// Keeps at least three sections alive, and removes the oldest only once there are four or
		// more.
		if (sectionList.Count < 4) {
			return;
		}
		sectionList [0].Recycle ();
		sectionList.RemoveAt (0);
	}

	public void AddRoadCount (int roadCount)
	{
		curRoadCount += roadCount;
	}
	
	public int GetRoadCount()
	{
		// Counts registered roads, not curRoadCount.
		return roadTable.Count;
	}
	
	public void AddRoad (RoadBase road)
	{
		// A road whose roadId is already registered is ignored, so the fork flag and table are not
		// changed twice.
		if (roadTable.ContainsKey (road.roadId))
			return;
		roadTable.Add (road.roadId, road);
		// Held until the player leaves the fork (RemoveRoad), so the next section goes on the branch taken.
		if (road.roadType == RoadType.LeftRightTurnRoad) {
			GlobalConst.HasLeftRightTurnRoad = true;
		}
	}

	public void RemoveRoad (RoadBase road)
	{
		if (roadTable.ContainsKey (road.roadId)) {
			roadTable.Remove (road.roadId);
			if (road.roadType == RoadType.LeftRightTurnRoad) {
				GlobalConst.HasLeftRightTurnRoad = false;
			}
			// The first removed road is kept. From the second removal on, each removal recycles
			// the oldest buffered road, so one road the player has left stays in the scene.
			roadList.Add (road);
			if (roadList.Count > 1) {
				curRoadCount--;
				RecycleRoad ();
			}
			if (!GlobalConst.HasLeftRightTurnRoad) {
				// Example: with MaxRoadCount 5 and curRoadCount 5 after a decrement, a section is
				// added. At 6, none is added until more roads are recycled.
				if (curRoadCount <= GlobalConst.MaxRoadCount) {
					CreateNextSection ();
				}
			}
		}
	}

	void RecycleRoad ()
	{
		Transform tmpTran = roadList [0].transform;
		// A road that is no longer active in the hierarchy is only dropped from roadList and is
		// not despawned.
		if (tmpTran.gameObject.activeInHierarchy) {
			Transform itemGroupTran = tmpTran.Find ("EnvironmentGroup");
			// Only the first child of EnvironmentGroup goes back to the pool; the group object
			// itself is destroyed.
			if (itemGroupTran.childCount > 0) {
				Transform itemTran = itemGroupTran.GetChild (0);
				roadPool.Despawn (itemTran);
				itemTran.parent = roadPool.transform;
			}

			Destroy (itemGroupTran.gameObject);
			
			roadPool.Despawn (tmpTran);
			tmpTran.parent = roadPool.transform;
		}

		roadList.RemoveAt (0);
	}

	public Transform GetNearestSafeRebornPointTran (Transform playerTran)
	{
		// Indexing a Hashtable with a missing key gives null, so the cast yields null here rather
		// than throwing.
		RoadBase roadBase = (RoadBase)roadTable [GameData.Instance.CurRoadIndex];
		if (roadBase == null)
			return null;
		if (roadBase.roadSafeRebornPointList == null || roadBase.roadSafeRebornPointList.Count <= 0) {
			return null;
		}
		// The search starts at 10000. If every point is at least that far away, index stays 0 and
		// the first point is returned.
		float dis = 10000;
		float tmpDis;
		int index = 0;
		for (int i = 0; i < roadBase.roadSafeRebornPointList.Count; ++i) {
			tmpDis = Vector3.Distance (roadBase.roadSafeRebornPointList [i].position, playerTran.position);
			if (tmpDis < dis) {
				index = i;
				dis = tmpDis;
			}
		}
		return roadBase.roadSafeRebornPointList [index];
	}

	public Vector3 GetCurRoadPlayerPos (Vector3 playerPos)
	{
		Transform curRoadTran = GetCurRoad().transform;
		// Keeps the player's x and z but takes y from the current road's position.
		return new Vector3 (playerPos.x, curRoadTran.position.y, playerPos.z);
	}

	public RoadBase GetCurRoad ()
	{
		return (RoadBase)roadTable [GameData.Instance.CurRoadIndex];
	}

	public Transform GetNearestFlyDownPointTran (Transform playerTran)
	{
		RoadBase roadBase = GetCurRoad ();
		if (roadBase.flyDownPointList == null || roadBase.flyDownPointList.Count <= 0) {
			return null;
		}
		float dis = 10000;
		float tmpDis;
		int index = 0;
		for (int i = 0; i < roadBase.flyDownPointList.Count; ++i) {
			tmpDis = Vector3.Distance (roadBase.flyDownPointList [i].position, playerTran.position);
			if (tmpDis < dis) {
				index = i;
				dis = tmpDis;
			}
		}
		return roadBase.flyDownPointList [index];
	}
	
	void PreLoadItemDataToCache ()
	{
		// Item group IDs 1 to 99 are each parsed once. IDs with empty content, or already in the
		// cache, are skipped.
		for (int i = 1; i < 100; ++i) {
			if (ItemGroupData.Instance.GetContent (i) != string.Empty)
				if (!Section.itemCacheTable.ContainsKey (i)) {
					string content = ItemGroupData.Instance.GetContent (i);
					List<ItemContentStru> itemList = Section.ExplainContentStr (content);
					Section.itemCacheTable.Add (i, itemList);
				}
		}
	}

	public void CreatePropSectionInBossModel ()
	{
		#region  确定当前boss死亡掉落道具的位置
		if (BossManager.Instance.deadBigBoss == null) {
			return;
		}
	
		Transform tmpTran = Instantiate (setionPrefab);
		tmpTran.parent = transform;
		Vector3 tmpPos = PlayerTurnController.Instance.GetTargetPos (PlayerController.Instance.transform.position, PlayerController.Instance.GetPlayerDir (), LaneType.Center);
		// The 35-unit offset is along world z, whatever way the player is facing.
		tmpPos = tmpPos + new Vector3 (0, 0, 35);
		tmpPos.y = BossManager.Instance.deadBigBoss.transform.position.y;
		tmpTran.position = tmpPos;
		
		#endregion
		
		Section tmpSection = tmpTran.GetComponent<Section> ();
		// This section is not added to sectionList, so RecyclePreSection and HideAllItem never
		// touch it.
		tmpSection.InitByID (propGroupId.ToString (), false);
		tmpSection.StartCreate (false);

		HideAllItem ();
	}

	void HideAllItem ()
	{
		for (int i = 0; i < sectionList.Count; i++) {
			sectionList [i].HideAllItem ();
		}
	}
}
