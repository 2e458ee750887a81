using UnityEngine;
using DG.Tweening;
using System.Collections;
//假牙王
public class ToothKingObs : ObstacleBase
{
    Transform itemCollider;
    //开门时间
    public float openTime = 2;
    //关门时间
    public float closeTime = 1;

    public override void Init()
    {
        base.Init();
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
        // Found by child name once, then the cached transform is reused on later Inits.
        if (itemCollider == null)
            itemCollider = transform.Find("ItemCollider");
        // Puts the collider back to the closed position before each reuse.
        itemCollider.localPosition = Vector3.zero;
    }
    //暂停时播放、暂停动画
    void OnPauseEvent(bool ispause, bool isgameend)
    {
        if (ispause)
            itemCollider.DOPause();
        else
            itemCollider.DOPlay();
    }
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        StartCoroutine("IEToothMove");
    }
    IEnumerator IEToothMove()
    {
        // Runs until the coroutine is stopped. A pause is waited out before each tween starts.
        while (true)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            // Each cycle rises 0.5 s to y 5, waits openTime, then lowers 0.5 s and waits
            // closeTime. The waits start with the tweens, so defaults give a 3 s cycle.
            itemCollider.DOLocalMove(new Vector3(0, 5, 0), 0.5f, false).SetEase(Ease.InOutCubic);
            yield return new WaitForSeconds(openTime);
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return null;
            }
            itemCollider.DOLocalMove(Vector3.zero, 0.5f, false).SetEase(Ease.InOutCubic);
            yield return new WaitForSeconds(closeTime);
        }
    }
    public override void Reset()
    {
        base.Reset();
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
        itemCollider.DOKill(false);
    }
}
