/*
 * Each time the object is enabled, restarts a DOTween move or scale tween: the target snaps to
 * startValue, then tweens to endValue with the configured ease and loops. All tweens on the target
 * are killed when the object is disabled. A missing tweenTransform falls back to this object's
 * transform. A non-positive useTime leaves the target as it is, after its tweens have been killed.
 */
using DG.Tweening;
using UnityEngine;

public class UIDotweenEffect : MonoBehaviour
{
    public Transform tweenTransform;
    public TweenEffectType effectType;
    public float useTime;
    public Ease easeType;      // 缓动方式
    public LoopType loopType;  //循环方式
    /// <summary>
    /// Passed straight to DOTween's SetLoops, where -1 loops forever.
    /// </summary>
    public int loopCount;      //循环次数
    [Space(10)]
    public Vector3 startValue = Vector3.zero;
    public Vector3 endValue = Vector3.zero;


    private void OnEnable()
    {
        if (tweenTransform == null)
        {
            tweenTransform = transform;
        }

        // Kills any earlier tweens on the target so that enabling again does not stack a second
        // tween.
        tweenTransform.DOKill();
        if (useTime <= 0)
        {
            return;
        }
        switch (effectType)
        {
            case TweenEffectType.Move:
                // Start and end are both in local space.
                tweenTransform.localPosition = startValue;
                tweenTransform.DOLocalMove(endValue, useTime).SetLoops(loopCount, loopType).SetEase(easeType);
                break;
            case TweenEffectType.Scale:
                tweenTransform.localScale = startValue;
                tweenTransform.DOScale(endValue, useTime).SetLoops(loopCount, loopType).SetEase(easeType);
                break;
        }
    }

    private void OnDisable()
    {
        if (tweenTransform == null)
        {
            tweenTransform = transform;
        }

        tweenTransform.DOKill();
    }
}
