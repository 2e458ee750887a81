/*
 * Reacts to the player passing road entry and exit trigger colliders. These drive section creation
 * and recycling, fog changes and material curve changes. preCollider makes a second trigger from
 * the same collider in a row do nothing. Sky roads only create the next sky section on entering a
 * first road and recycle on leaving a last road. Other roads update the current road index, drop
 * the road being left, and recycle sections through CreateSectionManage.
 */
using UnityEngine;

/// <summary>
/// 判断玩家所走的路径的碰撞器
/// </summary>
public class SectionCheck : MonoBehaviour
{
    Collider preCollider;
    RoadBase roadBase;
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("EnterRoadCollider"))
        {
            if(col == preCollider)
            {
                return;
            }
            preCollider = col;
            // The RoadBase is taken from the collider's parent object.
            roadBase = col.transform.parent.GetComponent<RoadBase>();
            if (roadBase.roadType == RoadType.SkyRoad)
            {
                if (roadBase.isFirstRoad)
                {
                    CreateSkySectionManage.Instance.CreateNextSection();
                }
                return;
            }
            // Only a collider named exactly "EnterRoadCollider" updates the road index. On a turn
            // road, that same collider then returns before the fog and curve changes.
            if (col.name.CompareTo("EnterRoadCollider") == 0)
            {
                GameData.Instance.CurRoadIndex = roadBase.roadId;
            }
            if (roadBase.roadType == RoadType.LeftRightTurnRoad && col.name.CompareTo("EnterRoadCollider") == 0)
            {
                return;
            }
            // The next section is created only on entering the first road, and only when it is a
            // LeftRightTurnRoad.
            if (roadBase.isFirstRoad && roadBase.roadType == RoadType.LeftRightTurnRoad )
            {
                CreateSectionManage.Instance.CreateNextSection();
            }
            FogController.Instance.ChangeFog(roadBase.enviromentType);
            GameMaterialsController.Instance.ChangeCurve(roadBase.roadType);
        }
        else if (col.CompareTag("LeaveRoadCollider"))
        {
            if (col == preCollider)
            {
                return;
            }
            preCollider = col;
            roadBase = col.transform.parent.GetComponent<RoadBase>();

            if (roadBase.roadType == RoadType.SkyRoad)
            {
                if (roadBase.isLastRoad)
                {
                    CreateSkySectionManage.Instance.RecyclePreSection();
                }
                return;
            }

            
            //player run away, this road is invalid
            CreateSectionManage.Instance.RemoveRoad(roadBase);

            // The previous section is recycled only after leaving its last road.
            if (roadBase.isLastRoad)
            {
                CreateSectionManage.Instance.RecyclePreSection();
            }
        }
    }
}
