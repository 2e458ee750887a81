/*
 * Thin wrapper that fires named Animator triggers for each boss action, so callers never use the
 * trigger strings.
 */
using UnityEngine;

public class BossAnimation : MonoBehaviour {

	public Animator animator;

    private void OnEnable()
	{
		// The Animator is looked up again each time the object is enabled, replacing any value set
		// in the inspector.
		animator = GetComponent<Animator> ();
	}

	public void AttackAction()
	{
		animator.SetTrigger ("AttackAction");
	}

	public void FastAttackAction()
	{
		animator.SetTrigger ("FastAttackAction");
	}

	public void DeadAction()
	{
		animator.SetTrigger ("DeadAction");
	}

	public void HitAction()
	{
		animator.SetTrigger ("HitAction");
	}

	public void HorizontalAttack()
	{
		animator.SetTrigger ("HorizontalAttackAction");
	}

	public void VeticalAttack()
	{
		animator.SetTrigger ("VeticalAttackAction");
	}

	public void FastVeticalAttack()
	{
		animator.SetTrigger ("FastVeticalAttackAction");
	}

}
