/*
 * Obstacle that plays idle when it spawns and switches to attack when TriggerItemAnimation runs.
 */
using UnityEngine;

public class ActiveTimboObs : ObstacleBase
{
    public Animation anim;

    public override void Init()
    {
        base.Init();
        anim.Play("idle");
    }

    public override void TriggerItemAnimation()
    {
        anim.Play("attack");
    }

    public override void Reset()
    {
        base.Reset();
    }
}
