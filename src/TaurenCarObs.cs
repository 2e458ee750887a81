using UnityEngine;
using System.Collections;
//牛头人战车
public class TaurenCarObs : ObstacleBase
{
    //是否往前走
    public bool isMoving = false;
    private float moveDis;
    public float moveSpeed = 25f;
    private Vector3 moveDir = Vector3.back;

    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        if (isMoving)
        {
            // Started by name so Reset can stop it with the same string.
            StartCoroutine("MovingItem");
        }
    }
    private IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            // Holds still while paused, before the run starts, or after death, then resumes from
            // the same place.
            while (MonoSingletonBase<GameData>.Instance.IsPause || !MonoSingletonBase<GameData>.Instance.isStartRun || MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            // Moves along local back at moveSpeed units per second, e.g. 25 with a 0.02 s frame
            // moves 0.5 units.
            transform.Translate(moveDir * moveSpeed * Time.deltaTime);
            yield return null;
        }
    }
    public override void Reset()
    {
        base.Reset();
        if (isMoving)
            StopCoroutine("MovingItem");
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Gizmo marks where the car would be after 2 seconds: speed 25 draws the line 50 units
        // behind it.
        moveDis = moveSpeed * 2;
        Gizmos.DrawLine(new Vector3(-2, 1, -moveDis) + transform.position, new Vector3(2, 1, -moveDis) + transform.position);
    }
}
