/*
 * Handles contact like a standard obstacle, and counts every contact in hitBossObsCount while
 * isTiaoZhanModel is set.
 */
using UnityEngine;

public class CommonObstacle : ObstacleBase
{
    public override void GetItem()
    {
        base.GetItem();
        if (MonoSingletonBase<GameData>.Instance.isTiaoZhanModel)
        {
            MonoSingletonBase<GameData>.Instance.hitBossObsCount++;
        }
    }
}
