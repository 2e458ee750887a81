using DG.Tweening;
using UnityEngine;

/// <summary>
/// 金币/积分飘字: shows "+count", rises and returns to the pool. Only one shows at a time, so
/// DropItemManager keeps adding up the amount while isShowing is set.
/// </summary>
public class DropItem : MonoBehaviour
{
    public static bool isShowing;

    public tk2dTextMesh countText;

    /// <summary>
    /// Where the text appears on the UI camera.
    /// </summary>
    public Vector3 showPos = new Vector3(0f, 100f, 0f);

    public void Show(int count)
    {
        isShowing = true;
        countText.text = "+" + count;
        transform.position = showPos;
        transform.DOMove(showPos + new Vector3(0f, 100f, 0f), 0.8f).SetEase(Ease.Linear).OnComplete(Recycle);
    }

    void Recycle()
    {
        isShowing = false;
        DropItemManager.Instance.Recycle(transform);
    }
}
