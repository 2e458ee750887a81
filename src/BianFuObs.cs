/*
 * Monster with an empty PlayItemAnimation, so triggering it never starts running.
 */
using UnityEngine;

public class BianFuObs : MonsterBase
{
    public override void PlayItemAnimation()
    {
    }
}
