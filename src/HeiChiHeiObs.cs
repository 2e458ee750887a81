/*
 * Monster with an empty PlayItemAnimation, so triggering it never starts running.
 */
using UnityEngine;

public class HeiChiHeiObs : MonsterBase
{
    public override void PlayItemAnimation()
    {
    }
}
