/*
 * Obstacle that a rolling player passes unharmed, counting RollAndJump passes. Reset moves each
 * direct child back to its parent's origin.
 */
using UnityEngine;

public class RollObstacle : ObstacleBase
{
    public override void GetItem()
    {
        //特殊处理 箱子分开障碍处理
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Roll)
        {
            if (itemType == ItemType.RollAndJump)
            {
                MonoSingletonBase<GameData>.Instance.XiahuaRollAndJumpCount++;
            }
            return;
        }
        base.GetItem();
    }

    public override void Reset()
    {
        base.Reset();
        int childSum = transform.childCount;
        for (int childIndex = 0; childIndex < childSum; childIndex++)
        {
            transform.GetChild(childIndex).localPosition = Vector3.zero;
        }
    }
}
