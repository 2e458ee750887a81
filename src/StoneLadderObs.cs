/*
 * Reacts to contact only while the player is enlarged; otherwise contact does nothing.
 */
using UnityEngine;

public class StoneLadderObs : ObstacleBase
{
    public override void GetItem()
    {
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Enlarge)
        {
            return;
        }
        base.GetItem();
    }
}
