using DG.Tweening;
using UnityEngine;
//摆动的石锤
public class SwingAxeObs : ObstacleBase
{
    /// <summary>
    /// Pivot that swings; Init sets its start angle and the tween rotates it.
    /// </summary>
    public Transform swingObj;

    /// <summary>
    /// Subscribes to pause events on every Init and Reset unsubscribes, so each Init must be paired
    /// with one Reset or the handler runs twice.
    /// </summary>
    public override void Init()
    {
        base.Init();
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
        // Starts at -45 so the tween to +45 sweeps the full 90 degrees.
        swingObj.localRotation = Quaternion.Euler(0, 0, -45);
    }
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        swingObj.DOKill(false);//重开会报错，暂时强制加上
        // Loops forever with Yoyo: 2 seconds per half swing between -45 and +45, after a 1 second
        // wait.
        swingObj.DOLocalRotate(new Vector3(0, 0, 45), 2, RotateMode.Fast)
                    .SetLoops(-1, LoopType.Yoyo)
                    .SetDelay(1);
    }
    //暂停时播放、暂停动画
    void OnPauseEvent(bool ispause, bool isgameend)
    {
        if (ispause)
            swingObj.DOPause();
        else
            swingObj.DOPlay();
    }
    public override void Reset()
    {
        base.Reset();
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
        swingObj.DOKill(false);
    }
}
