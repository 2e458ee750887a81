/*
 * Fires begin, run and end triggers on the Animator of this object; Init must run first to cache
 * it.
 */
using UnityEngine;

public class JiJiaAnimatorManager : MonoBehaviour
{
    Animator anim;

    public void Init()
    {
        anim = GetComponent<Animator>();
    }

    public void Begin()
    {
        anim.SetTrigger("beginTrigger");
    }

    public void run()
    {
        anim.SetTrigger("runTrigger");
    }

    public void end()
    {
        anim.SetTrigger("endTrigger");
    }
}
