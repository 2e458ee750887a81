/*
 * Fires idle, run, turn and show triggers on the Animator of this object. Init caches that
 * Animator and must be called before any trigger method.
 */
using UnityEngine;

public class PetAnimatorManager : MonoBehaviour
{
    Animator anim;

    public void Init()
    {
        anim = GetComponent<Animator>();
    }

    //idle
    public void Idle()
    {
        anim.SetTrigger("IdleTrigger");
    }

    //run
    public void Run()
    {
        anim.SetTrigger("RunTrigger");
    }

    //left turn
    public void TurnLeft()
    {
        anim.SetTrigger("TurnLeftTrigger");
    }

    //right turn
    public void TurnRight()
    {
        anim.SetTrigger("TurnRightTrigger");
    }

    public void Show()
    {
        anim.SetTrigger("ShowTrigger");
    }
}
