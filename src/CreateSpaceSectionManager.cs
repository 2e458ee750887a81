/*
 * Builds a level's road out of section prefabs stacked along this manager's local up axis. Init
 * loads the section ID list for one fixed level ID, CreateFirstSection places the first section at
 * the origin, and each CreateNextSection call places the next ID one straight-segment length above
 * the section created before it. Sections are kept oldest first in sectionList, so
 * RecyclePreSection drops the oldest one and RecycleAllSection clears the list and rewinds
 * sectionIndex. Init must run before any create call, and Awake sets the static Instance that
 * other classes use to reach the manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateSpaceSectionManager : MonoBehaviour {
    public static CreateSpaceSectionManager Instance;
    //自定义部分,可以不需要
    public Transform setionPrefab;
    /// <summary>
    /// Index in sectionIDList of the most recently created section; CreateFirstSection uses entry 0
    /// without changing it, so the index starts at 0.
    /// </summary>
    public int sectionIndex;
    public int levelID;
    public List<string> sectionIDList = new List<string>();
    /// <summary>
    /// Live sections in creation order; CreateNextSection reads the second-to-last entry as the
    /// previous section.
    /// </summary>
    private List<Section> sectionList = new List<Section>();

    void Awake() {
        Instance = this;
    }

    public void Init() {
        levelID = 55555;
        sectionIDList = LevelRoadData.Instance.GetSectionIDList(levelID);
        if (sectionIDList.Count < 1) {
            Debug.LogError("no ID Exist");
        }
    }

    //建造section
    private Section CreateSection(string ID, bool fSection) {
        // Each section is a new prefab instance parented under this manager, so its localPosition
        // is measured from the manager.
        Transform sectionTran = Instantiate(setionPrefab);
        sectionTran.parent = transform;
        Section section = sectionTran.GetComponent<Section>();
        section.InitByID(ID, fSection);
        sectionList.Add(section);
        return section;
    }

    //Level开始的时候，开启次方法
    public void CreateFirstSection() {
        Section section = CreateSection(sectionIDList[0], false);
        section.transform.localPosition = Vector3.zero;
        section.transform.localEulerAngles = Vector3.zero;
        section.StartCreate(false);
    }

    //第一个启动完成过后，接下来，不需要判断section是不是完成了
    public void CreateNextSection() {
        // Advances only while another ID remains: with 5 IDs, sectionIndex goes from 0 up to 4,
        // and a call made at index 4 returns without creating anything.
        if (sectionIndex <= sectionIDList.Count - 2) {
            ++sectionIndex;
        } else {
            return;
        }
        Section section = CreateSection(sectionIDList[sectionIndex], false);
        // CreateSection has already appended the new section, so Count - 2 is the one created just
        // before it.
        Section PreSection = sectionList[sectionList.Count - 2];
        float dis = Vector3.Distance(PreSection.startPos, PreSection.endPos);//直道位移
        // If the previous section sits at y 0 and its start-to-end distance is 30, the new section
        // goes to y 30, directly above it.
        section.transform.localPosition = PreSection.transform.localPosition + Vector3.up * dis;
        section.transform.localEulerAngles = Vector3.zero;
        section.StartCreate(false);
    }

    /// <summary> 
    /// 回收前一个section,这个是自动的，玩家拾取灯笼数量达到部分回收，这个是方式之一
    /// </summary>
    public void RecyclePreSection() {
        // Expects at least one live section in the list.
        sectionList[0].Recycle();
        sectionList.RemoveAt(0);
    }

    public void RecycleAllSection() {
        while (sectionList.Count > 0) {
            sectionList[0].Recycle();
            sectionList.RemoveAt(0);
        }
        // Rewound so the next run of create calls starts again from the list's first ID.
        sectionIndex = 0;
    }
}
