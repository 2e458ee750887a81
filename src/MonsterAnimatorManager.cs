/*
 * Wrapper that fires one named Animator trigger for each monster action. The Animator is taken
 * from the same object in Init, which must run before any trigger call because anim stays null
 * until then.
 */
using UnityEngine;

public class MonsterAnimatorManager : MonoBehaviour
{
    private Animator anim;

    public void Init()
    {
        this.anim = base.transform.GetComponent<Animator>();
    }
    /// <summary>
    /// Sets no trigger, so calling it leaves the current animation state as it is.
    /// </summary>
    public void Idle()
    {
    }
    public void Run()
    {
        this.anim.SetTrigger("RunTrigger");
    }
    public void BeHit()
    {
        this.anim.SetTrigger("BeHitTrigger");
    }
    public void Attack()
    {
        this.anim.SetTrigger("AttackTrigger");
    }
    public void Talk()
    {
        this.anim.SetTrigger("TalkTrigger");
    }
    public void Scare()
    {
        this.anim.SetTrigger("ScareTrigger");
    }
    public void LookBack()
    {
        this.anim.SetTrigger("LookBackTrigger");
    }
    public void HitScreen()
    {
        this.anim.SetTrigger("HitScreenTrigger");
    }
}
