using System;
using UnityEngine;

/// <summary>
/// 角色动画管理
///     Plays the hero model's Animator states by their AnimatorNameDefine paths. Init links the
///     controller's AnimatorStateCallBack to this manager, so the state callbacks reach the game.
/// </summary>
public class AnimatorManager : MonoBehaviour
{
    private Animator anim;
    //是否在跳跃, kept by AnimatorStateCallBack
    [HideInInspector]
    public bool isJumping;
    //是否可以做小动作, on while running; AnimatorStateCallBack turns it off when run is left
    [HideInInspector]
    public bool canDoLittleAction;

    //展示模型(界面中)不做小动作
    private bool isShowModel;
    private int showIndex;
    private Action<int> showCallBack;

    /// <summary>
    /// isLinkCallBack links the controller's AnimatorStateCallBack to this manager; isShowModel marks
    /// a model that is only shown in a menu.
    /// </summary>
    public void Init(bool isLinkCallBack, bool isShowModel)
    {
        anim = GetComponent<Animator>();
        this.isShowModel = isShowModel;
        if (isLinkCallBack)
        {
            anim.GetBehaviour<AnimatorStateCallBack>().animatorController = this;
        }
    }

    public void Idle()
    {
        anim.Play("BaseLayer.idle");
    }

    public void Run()
    {
        anim.Play(AnimatorNameDefine.RunState);
        canDoLittleAction = !isShowModel;
    }

    public void Jump()
    {
        anim.Play(AnimatorNameDefine.JumpState);
    }

    public void Roll()
    {
        anim.Play(AnimatorNameDefine.RollState);
    }

    public void PreFly()
    {
        anim.Play(AnimatorNameDefine.PreFlyState);
    }

    public void Fly()
    {
        anim.Play(AnimatorNameDefine.FlyState);
    }

    public void LastFly()
    {
        anim.Play(AnimatorNameDefine.LastFlyState);
    }

    public void SetSpeed(float speed)
    {
        anim.speed = speed;
    }

    /// <summary>
    /// Plays one of showCount show animations, picked at random; callBack gets its index when the
    /// show state is entered.
    /// </summary>
    public void Show(int showCount, Action<int> callBack)
    {
        showIndex = UnityEngine.Random.Range(0, showCount);
        showCallBack = callBack;
        anim.SetInteger("ShowIndex", showIndex);
        anim.Play(AnimatorNameDefine.ShowState);
    }

    public void EnterShowStateCallBack()
    {
        if (showCallBack != null)
        {
            showCallBack(showIndex);
        }
    }
}
