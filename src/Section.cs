using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 节区: a run of roads with their items. A section's row in LevelRoadData holds its roads in
/// Content as "roadPrefab[=itemGroupId[=environment]]" entries split by '|'. Each road is spawned
/// from "RoadPool" with its start point on the previous road's end point, and gets the item group's
/// items (ItemGroupData, in ItemOtherInfo's format) from "ItemPool". An entry with no road name puts
/// its items at the section's origin.
/// </summary>
public class Section : MonoBehaviour
{
    /// <summary>
    /// Parsed item groups by ItemGroupData id, shared by every section.
    /// </summary>
    public static Dictionary<int, List<ItemContentStru>> itemCacheTable = new Dictionary<int, List<ItemContentStru>>();

    public Vector3 startPos;
    public Vector3 endPos;
    public Vector3 endEulerAngles;
    public List<Transform> itemList = new List<Transform>();

    private string[] roadInfoArr;
    private List<RoadBase> roadList = new List<RoadBase>();
    private SpawnPool roadPool;
    private SpawnPool itemPool;

    public void InitByID(string ID, bool fSection)
    {
        roadPool = PoolManager.Pools["RoadPool"];
        itemPool = PoolManager.Pools["ItemPool"];
        roadInfoArr = LevelRoadData.Instance.GetContent(int.Parse(ID)).Split('|');
    }

    /// <summary>
    /// Lays one road a frame, or all at once when createAtOnce is set.
    /// </summary>
    public void StartCreate(bool createAtOnce)
    {
        startPos = transform.position;
        SetEndPointTran();
        StartCoroutine(Create(createAtOnce));
    }

    IEnumerator Create(bool createAtOnce)
    {
        Transform endTran = transform;
        int trackRoadCount = 0;
        for (int i = 0; i < roadInfoArr.Length; i++)
        {
            string[] infoStrs = roadInfoArr[i].Split('=');
            Transform placeTran = transform;
            if (infoStrs[0] != string.Empty)
            {
                placeTran = roadPool.Spawn(infoStrs[0]);
                placeTran.parent = transform;
                placeTran.position = endTran.position;
                placeTran.rotation = endTran.rotation;
                RoadBase road = placeTran.GetComponent<RoadBase>();
                road.Init(CreateSectionManage.Instance.roadIndex++);
                road.isFirstRoad = i == 0;
                road.isLastRoad = i == roadInfoArr.Length - 1;
                placeTran.position += placeTran.position - road.startPointTran.position;
                ItemOtherInfo.Instance.SetOtherInfoWithEnvironment(placeTran, infoStrs.Length > 2 ? infoStrs[2] : string.Empty);
                // Sky and space roads are driven by their own managers, not by the main track's
                // road count.
                if (road.roadType != RoadType.SkyRoad && road.roadType != RoadType.SpaceRoad)
                {
                    CreateSectionManage.Instance.AddRoad(road);
                    trackRoadCount++;
                }
                roadList.Add(road);
                endTran = road.endPointTran;
            }
            if (infoStrs.Length > 1 && infoStrs[1] != string.Empty)
            {
                CreateItems(int.Parse(infoStrs[1]), placeTran);
            }
            SetEndPointTran();
            if (!createAtOnce)
            {
                yield return null;
            }
        }
        CreateSectionManage.Instance.AddRoadCount(trackRoadCount);
    }

    void CreateItems(int groupId, Transform placeTran)
    {
        if (!itemCacheTable.ContainsKey(groupId))
        {
            itemCacheTable.Add(groupId, ExplainContentStr(ItemGroupData.Instance.GetContent(groupId)));
        }
        foreach (ItemContentStru content in itemCacheTable[groupId])
        {
            Transform itemTran = itemPool.Spawn(ItemData.Instance.GetPrefabName(content.id));
            itemTran.parent = transform;
            itemTran.position = placeTran.TransformPoint(content.position);
            itemTran.rotation = placeTran.rotation;
            ItemBase item = itemTran.GetComponent<ItemBase>();
            item.belongSection = this;
            // The editor's settings come first: a boss's Init starts it at the maxHp they set.
            ItemOtherInfo.Instance.SetOtherInfoOfTrans(itemTran, content.otherInfo);
            item.Init();
            item.SetData(content.id);
            itemList.Add(itemTran);
        }
    }

    /// <summary>
    /// The next section starts at the last road's end point, which a fork road moves to the side
    /// the player takes.
    /// </summary>
    public void SetEndPointTran()
    {
        Transform endTran = roadList.Count > 0 ? roadList[roadList.Count - 1].endPointTran : transform;
        endPos = endTran.position;
        endEulerAngles = endTran.eulerAngles;
    }

    /// <summary>
    /// Hands the items and the roads still in this section back to their pools and removes the
    /// section. Main-track roads already left were handed back by CreateSectionManage.
    /// </summary>
    public void Recycle()
    {
        StopAllCoroutines();
        foreach (Transform itemTran in itemList)
        {
            itemTran.GetComponent<ItemBase>().Reset();
            itemPool.Despawn(itemTran);
            itemTran.parent = itemPool.transform;
        }
        itemList.Clear();
        foreach (RoadBase road in roadList)
        {
            if (road.transform.parent != transform)
            {
                continue;
            }
            Transform groupTran = road.transform.Find("EnvironmentGroup");
            if (groupTran.childCount > 0)
            {
                Transform envTran = groupTran.GetChild(0);
                roadPool.Despawn(envTran);
                envTran.parent = roadPool.transform;
            }
            Destroy(groupTran.gameObject);
            roadPool.Despawn(road.transform);
            road.transform.parent = roadPool.transform;
        }
        roadList.Clear();
        Destroy(gameObject);
    }

    public void HideAllItem()
    {
        foreach (Transform itemTran in itemList)
        {
            // The boss that was just killed stays: its death plays out on it (BossBase.IEDelayDead).
            if (itemTran.GetComponent<BossBase>() == null)
            {
                itemTran.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// An item group is "itemId;x*y*z[;otherInfo]" entries split by '|': the ItemData id, the
    /// position on the road as ItemOtherInfo.VectorToString writes it, and the rest as
    /// ItemOtherInfo.CreateOtherInfo writes it.
    /// </summary>
    public static List<ItemContentStru> ExplainContentStr(string contentStr)
    {
        List<ItemContentStru> itemList = new List<ItemContentStru>();
        string[] itemStrs = contentStr.Split('|');
        for (int i = 0; i < itemStrs.Length; i++)
        {
            string[] parts = itemStrs[i].Split(new char[] { ';' }, 3);
            ItemContentStru content;
            content.id = int.Parse(parts[0]);
            content.position = ItemOtherInfo.Instance.StringToVector(parts[1]);
            content.otherInfo = parts.Length > 2 ? parts[2] : string.Empty;
            itemList.Add(content);
        }
        return itemList;
    }
}
