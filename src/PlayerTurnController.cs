/*
 * Holds the lane coordinates of the road the player is on and converts between lanes and world
 * positions. SetLaneData stores the center value and places the left and right lanes deltaLane to
 * either side, swapped for directions facing back, right or down. GetTargetPos, GetCenterLane and
 * GetLaneType choose the world axis the lanes lie on from the movement direction. turnSpeed is
 * also read by the camera as its easing rate.
 */
using UnityEngine;

/// <summary>
/// X
///     玩家所在路上轨道值(centerLane)
///     玩家监听的通道(leftLane,rightLane)
///         玩家往左边换道的轨道值 = 玩家所在路上轨道值 - 默认值(deltaLane)
///         玩家往右边换道的轨道值 = 玩家所在路上轨道值 + 默认值(deltaLane)
/// </summary>
public class PlayerTurnController : MonoBehaviour 
{
    public static PlayerTurnController Instance;
    //玩家所在路上轨道值
    public float centerLane;
    //玩家往左边换道的轨道值 = 玩家所在路上轨道值 - 默认值
    public float leftLane;
    //玩家往右边换道的轨道值 = 玩家所在路上轨道值 + 默认值
    public float rightLane;
    //默认轨道偏移值
    public float deltaLane = 1.8f;
    //换道速度
    public float turnSpeed = 20f;

    void Awake()
    {
        Instance = this;
    }

    //初始化
    public void Init()
    {

    }
    /// <summary>
    /// 设置玩家所在的轨道数据
    /// </summary>
    /// <param name="cLane">轨道核心值</param>
    /// <param name="playerDir">玩家方向</param>
    public void SetLaneData(float cLane,Vector3 playerDir)
    {
        // Example: cLane 0 facing forward gives leftLane -1.8 and rightLane 1.8; facing back gives
        // leftLane 1.8 and rightLane -1.8.
        centerLane = cLane;
        // A direction matches either exactly or by a rounded component. For instance, (0.1, 0,
        // 0.9) rounds z to 1 and counts as forward.
        if (playerDir ==Vector3.forward || playerDir ==Vector3.left || playerDir == Vector3.up ||  Mathf.RoundToInt(playerDir.z) == 1 || Mathf.RoundToInt(playerDir.x) == -1  || Mathf.RoundToInt(playerDir.y) == 1)
        {
            leftLane = centerLane - deltaLane;
            rightLane = centerLane + deltaLane;
        }
        else
        {
            leftLane = centerLane + deltaLane;
            rightLane = centerLane - deltaLane;
        }
    }

    /// <summary>
    /// 根据方向得到玩家所在的中心线
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPlayerCenterPos()
    {
        // Gives the player's position moved onto the center lane, with zValue 0.
        return Instance.GetTargetPos(PlayerController.Instance.transform.position, PlayerController.Instance.GetPlayerDir(), LaneType.Center, 0);
    }

    /// <summary>
    /// 根据方向得到玩家所能到达的点
    /// </summary>
    /// <param name="playerPos"></param>
    /// <param name="playerDir"></param>
    /// <param name="lType"></param>
    /// <returns></returns>
    public Vector3 GetTargetPos(Vector3 playerPos,Vector3 playerDir,LaneType lType,float zValue = 0)
    {
        Vector3 pos = Vector3.zero;
        // Only the lane-axis coordinate is replaced; the others come from playerPos. Moving along
        // z puts lanes on x. Moving along y puts them on x only when zValue rounds to ±1, and on z
        // otherwise. Any other direction uses z. Example: playerPos (0.5, 2, 30), forward, Left
        // with leftLane -1.8 gives (-1.8, 2, 30).
        if(playerDir == Vector3.forward || playerDir == Vector3.back || Mathf.Abs(Mathf.RoundToInt(playerDir.z)) == 1)
        {
            pos = new Vector3(GetLaneVaule(lType), playerPos.y, playerPos.z);
        }
        else if (playerDir == Vector3.up || playerDir == Vector3.down || Mathf.Abs(Mathf.RoundToInt(playerDir.y)) == 1)
        {
            if (Mathf.Abs(Mathf.RoundToInt(zValue)) == 1)
            {
                pos = new Vector3(GetLaneVaule(lType), playerPos.y, playerPos.z);
            }
            else
            {
                pos = new Vector3(playerPos.x, playerPos.y, GetLaneVaule(lType));
            }
        }       
        else
        {
            pos = new Vector3(playerPos.x, playerPos.y, GetLaneVaule(lType));
        }
        
        return pos;
    }
    //得到轨道数值
    public float GetLaneVaule(LaneType lType)
    {
        // A LaneType other than Left, Center or Right returns 0.
        float vaule = 0;
        switch (lType)
        {
            case LaneType.Left:
                vaule = leftLane;
                break;
            case LaneType.Center:
                vaule = centerLane;
                break;
            case LaneType.Right:
                vaule = rightLane;
                break;
        }
        return vaule;
    }

    /// <summary>
    /// 获得该片路的中心线
    /// </summary>
    /// <param name="endPos"></param>
    /// <param name="playerDir"></param>
    /// <returns></returns>
    public float GetCenterLane(Vector3 endPos, Vector3 playerDir)
    {
        float value = 0;
        // The same direction tests as GetTargetPos (with its default zValue) decide which
        // coordinate of endPos is the lane value: running along y, lanes lie on z.
        if (playerDir == Vector3.forward || playerDir == Vector3.back || Mathf.Abs(Mathf.RoundToInt(playerDir.z))==1)
        {
            value = endPos.x;
        }
        else if (playerDir == Vector3.up || playerDir == Vector3.down || Mathf.Abs(Mathf.RoundToInt(playerDir.y)) == 1)
        {
            value = endPos.z;
        }
        else
        {
            value = endPos.z;
        }
        return value;
    }
    //玩家所在的轨道类型 in leftLane - centerLane中间
    public LaneType GetLaneType(Vector3 playerPos, Vector3 playerDir)
    {
        // Reads the lane-axis coordinate and reports Left only between leftLane and centerLane
        // inclusive; everything else is Right, and Center is never returned. Example: forward,
        // centerLane 0, leftLane -1.8: x = -0.5 or 0 gives Left, while x = -2 or 0.5 gives Right.
        float pValue = GetCenterLane(playerPos, playerDir);
        if (playerDir == Vector3.forward || playerDir == Vector3.left || playerDir == Vector3.up || Mathf.RoundToInt(playerDir.z) == 1 || Mathf.RoundToInt(playerDir.x) == -1 || Mathf.RoundToInt(playerDir.y) == 1)
        {
            if (leftLane <= pValue && pValue <=centerLane)
            {
                return LaneType.Left;
            }
            else
            {
                return LaneType.Right;
            }
        }
        else
        {
            // Here leftLane is above centerLane, so the bounds are flipped.
            if (leftLane >= pValue && pValue>= centerLane)
            {
                return LaneType.Left;
            }
            else
            {
                return LaneType.Right;
            }
        }        
    }
    //得到轨道类型的偏移量
    public float GetOffset(LaneType laneType)
    {
        // Left maps to +deltaLane and Right to -deltaLane; Center and any other value give 0.
        float tempOffset = 0;
        switch (laneType)
        {
            case LaneType.Left:
                tempOffset = deltaLane;
                break;
            case LaneType.Center:
                tempOffset = 0;
                break;
            case LaneType.Right:
                tempOffset = -deltaLane;
                break;
        }
        return tempOffset;
    }
}
