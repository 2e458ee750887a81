using System.Collections;
using UnityEngine;

/// <summary>
/// A lane boss that moves to another lane every changeLaneInterval seconds while it follows the
/// player.
/// </summary>
public class SnakeBoss : BossBase
{
    public float changeLaneInterval = 3f;

    protected override void StartFollow()
    {
        base.StartFollow();
        StartCoroutine("ChangeLaneIE");
    }

    IEnumerator ChangeLaneIE()
    {
        Vector3 right = Vector3.Cross(Vector3.up, moveDir);
        while (bossState == State.Following)
        {
            float time = changeLaneInterval;
            while (time > 0)
            {
                if (!MonoSingletonBase<GameData>.Instance.IsPause)
                {
                    time -= Time.deltaTime;
                }
                yield return null;
            }
            // Lanes -1, 0 and 1, one lane width apart.
            laneOffset = right * PlayerTurnController.Instance.deltaLane * Random.Range(-1, 2);
        }
    }
}
