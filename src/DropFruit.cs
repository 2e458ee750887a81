using DG.Tweening;
using UnityEngine;

/// <summary>
/// 掉落水果: the fruit icon springs from the hit point to its landing point on the UI and
/// returns to the pool.
/// </summary>
public class DropFruit : MonoBehaviour
{
    public void Move(Vector3 startPos, Vector3 targetPos)
    {
        transform.position = startPos;
        transform.DOMove(targetPos, 0.5f).SetEase(Ease.OutBounce).OnComplete(Recycle);
    }

    void Recycle()
    {
        DropItemManager.Instance.Recycle(transform);
    }
}
