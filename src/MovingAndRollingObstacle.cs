using UnityEngine;
using System.Collections;

public class MovingAndRollingObstacle : ObstacleBase
{
    public Transform rollingObj;
    float speed = 25;

    /// <summary>
    /// Moves backward in local space at 25 units per second, starting when the player's item check
    /// reaches it (PlayItemAnimation), not on its anim trigger.
    /// </summary>
    Vector3 runDirect = Vector3.back;
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        StartCoroutine("MovingItem");
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            // Movement is held while paused, before the run starts or while dead.
            while (MonoSingletonBase<GameData>.Instance.IsPause ||
                !MonoSingletonBase<GameData>.Instance.isStartRun ||
                MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            //移动
            transform.Translate(runDirect * speed * Time.deltaTime);
            //滚动
            rollingObj.Rotate(new Vector3(-10, 0, 0), Space.Self);
            yield return null;
        }
    }

    public override void Reset()
    {
        base.Reset();
        // Stopped by the same name it was started with, because a name-based coroutine can only be
        // stopped by name.
        StopCoroutine("MovingItem");
    }
}
