/*
 * Once its item animation plays, this obstacle slides along its own back axis each frame until
 * deactivated, holding still while the game is paused, not yet running or the player is dead;
 * Reset halts the motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingObstacle:ObstacleBase
{
    float moveSpeed = 25f;
    Vector3 moveDir = Vector3.back;

    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        // Started by name so that Reset can stop it with the matching string.
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        while (this.gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause || !MonoSingletonBase<GameData>.Instance.isStartRun || MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            // Translate moves in local space, so at 25 units per second a 0.02 s frame moves 0.5
            // units.
            this.transform.Translate(moveDir * this.moveSpeed * Time.deltaTime);
            yield return null;
        }
    }

    public override void Reset()
    {
        base.Reset();
        StopCoroutine("MovingItem");
    }
}
