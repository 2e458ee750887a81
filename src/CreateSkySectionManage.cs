/*
 * Builds a separate, straight chain of sections above the current road. Init loads the IDs for
 * level 99999. CreateFirstSection moves this object ahead of and above the player and puts the
 * first section at its origin. Each CreateNextSection call lines up the next ID along local
 * forward. Unlike the ground chain, it stops at the last ID, and RecycleAllSection clears
 * everything so the chain can be built again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateSkySectionManage : MonoBehaviour
{
	public static CreateSkySectionManage Instance;
	
	public Transform setionPrefab;

	public int sectionIndex = 0;

	public int levelID;
	public List<string> sectionIDList = new List<string> ();
	List<Section> sectionList = new List<Section> ();

	void Awake ()
	{
		Instance = this;
	}
	
	public void Init ()
	{
		levelID = 99999;
		sectionIDList = LevelRoadData.Instance.GetSectionIDList (levelID);
		if (sectionIDList.Count < 1) {
			Debug.LogError ("no ID Exist");
		}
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

	// 创建第一个节区
	public void CreateFirstSection ()
	{
		Transform playerTran = PlayerController.Instance.transform;
		transform.forward = PlayerController.Instance.GetPlayerDir ();
		Vector3 position = PlayerTurnController.Instance.GetTargetPos (playerTran.position, transform.forward, LaneType.Center);
		// Height is the current ground road's y plus the player's maxFlyHeight; only the road's y
		// is used from that call.
		position.y = CreateSectionManage.Instance.GetCurRoadPlayerPos(transform.position).y + PlayerController.Instance.maxFlyHeight;
		// The chain starts 50 units ahead of the player.
		position += transform.forward *50;
		transform.position = position;
		
		Section tmpSection = CreateSection (sectionIDList [0], false);
		tmpSection.transform.localPosition = Vector3.zero;
		tmpSection.transform.localEulerAngles = Vector3.zero;
		tmpSection.StartCreate (false);
	}

	// 创建下一个节区
	public void CreateNextSection ()
	{
		// Stops at the last ID instead of repeating. With 3 IDs, calls reach indices 1 and 2, and
		// later calls return.
		if (sectionIndex <= (sectionIDList.Count - 2))
			++sectionIndex;
		else
			return;
		Section tmpSection = CreateSection (sectionIDList [sectionIndex], false);
		Section prevSection = sectionList [sectionList.Count - 2];
		// The spacing is the distance from the previous section's start to its end, laid along
		// local forward with zero rotation. This keeps the chain straight.
		float dis = Vector3.Distance(prevSection.startPos, prevSection.endPos);
		tmpSection.transform.localPosition = prevSection.transform.localPosition + Vector3.forward * dis;
		tmpSection.transform.localEulerAngles = Vector3.zero;
		tmpSection.StartCreate (false);
	}

	// 回收上一段节区
	public void RecyclePreSection ()
	{
		if (sectionList == null || sectionList.Count < 1) {
			return;
		}
		sectionList [0].Recycle ();
		sectionList.RemoveAt (0);
	}

	// 回收所有节区
	public void RecycleAllSection ()
	{
		while (sectionList.Count > 0) {
			sectionList [0].Recycle ();
			sectionList.RemoveAt (0);
		}
		// Resetting the index lets the next CreateNextSection begin from the second ID again.
		sectionIndex = 0;
	}

}
