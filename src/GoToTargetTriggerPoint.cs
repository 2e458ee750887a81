/*
 * On entry, only plays springAnim if one is assigned; the target, particle, curve and time fields
 * are not read here.
 */
using UnityEngine;

public class GoToTargetTriggerPoint : RoadTriggerPointBase {

    public Transform targetPoint;
	public Animation springAnim;	
	public ParticleSystem tanParticle;
	public float curveValue = 0.1f;
	public float useTime = 1f;
	
	public override void TriggerPointEnter(Collider col)
	{
        if (springAnim != null)
            springAnim.Play();
    }
}
