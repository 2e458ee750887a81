/*
 * Fires the enter and action triggers on the butterfly's Animator, and enabling the object makes
 * it the static Instance.
 */
using System;
using UnityEngine;

public class LittleButterflyAnimControl : MonoBehaviour
{
    public static LittleButterflyAnimControl Instance = null;

    Animator animator;

    private void OnEnable()
    {
        Instance = this;
        animator = GetComponent<Animator>();
    }

    public void EnterScene()
    {
        animator.SetTrigger("EnterTrigger");
    }

    public void Action()
    {
        animator.SetTrigger("ActionTrigger");
    }
}
