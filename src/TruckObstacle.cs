using System.Collections;
using UnityEngine;
//车辆
public class TruckObstacle : ObstacleBase
{
    Vector3 moveDirect;
    float speed = 7.2f;
    float moveTime = 0.5f;
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        StartCoroutine(Delay());
    }
    private IEnumerator Delay()
    {
        // Reset on every start because the loop counts this field down to zero.
        moveTime = 0.5f;
        // Left lanes at x <= -1.8 move right and right lanes at x >= 1.8 move left. Between those,
        // moveDirect keeps whatever it held before.
        if (transform.localPosition.x <= -1.8f)
        {
            moveDirect = Vector3.right;
        }
        else if (transform.localPosition.x >= 1.8f)
        {
            moveDirect = Vector3.left;
        }
        while (moveTime > 0)
        {
            // Waits until the player is within 30 units; the time counts down only after that.
            while (transform.position.z - PlayerController.Instance.transform.position.z > 30 || MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            moveTime -= Time.deltaTime;
            // 7.2 units per second for 0.5 s moves 3.6 units sideways.
            transform.Translate(moveDirect * speed * Time.deltaTime);
            yield return 0;
        }
    }
    public override void Reset()
    {
        base.Reset();
        // Restores children, which play may have moved, rotated or hidden, before the object is
        // reused.
        for (int i = transform.childCount, j = 0; j < i; j++)
        {
            transform.GetChild(j).localPosition = Vector3.zero;
            transform.GetChild(j).eulerAngles = Vector3.zero;
            transform.GetChild(j).gameObject.SetActive(true);
        }
    }
}
