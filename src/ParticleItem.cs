/*
 * Hides a player particle effect after a delay, reading the type from fields when the coroutine's
 * wait ends.
 */
using UnityEngine;
using System.Collections;

public class ParticleItem : MonoBehaviour {
	private PlayerParticleType pType;
	private float waitTime;
	public void StopParticle(PlayerParticleType pType,float waitTime)
	{
		this.pType = pType;
		this.waitTime = waitTime;
		// When the object is inactive, no coroutine starts, so nothing is hidden.
		if(gameObject.activeInHierarchy)
        {
			StartCoroutine("IEStopParticle");
        }
	}
	
	IEnumerator IEStopParticle()
	{
		yield return new WaitForSeconds(waitTime);
		PlayerParticleController.Instance.HideParticle(pType);
	}
}
