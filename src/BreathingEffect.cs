using DG.Tweening;
using UnityEngine;

/// <summary>
/// Makes a button "breathe": it scales up and down while enabled, until Stop.
/// </summary>
public class BreathingEffect : MonoBehaviour
{
    private void OnEnable()
    {
        transform.DOScale(Vector3.one * 1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    public void Stop()
    {
        transform.DOKill();
        transform.localScale = Vector3.one;
    }
}
