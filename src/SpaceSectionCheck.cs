/*
 * Watches trigger contacts with road markers. Touching an EnterRoadCollider whose parent RoadBase
 * is the first road requests the next section. Touching a LeaveRoadCollider of the last road
 * recycles the previous section.
 */
using UnityEngine;

public class SpaceSectionCheck : MonoBehaviour
{
    private Collider preCollider;
    private RoadBase roadBase;

    void OnTriggerEnter(Collider col)
    {
        if(col.CompareTag("EnterRoadCollider"))
        {
            // preCollider is shared by both tags and only updated for them, so only an immediate
            // repeat of the same marker collider is ignored.
            if (col == preCollider)
            {
                return;
            }
            preCollider = col;
            roadBase = col.transform.parent.GetComponent<RoadBase>();
            if (roadBase.isFirstRoad)
            {
                CreateSpaceSectionManager.Instance.CreateNextSection();
            }
            return;
        }
        if(col.CompareTag("LeaveRoadCollider"))
        {
            if (col == preCollider)
            {
                return;
            }
            preCollider = col;
            roadBase = col.transform.parent.GetComponent<RoadBase>();
            if (roadBase.isLastRoad)
            {
                CreateSpaceSectionManager.Instance.RecyclePreSection();
            }
            return;
        }
    }
}
