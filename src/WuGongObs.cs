/*
 * Monster obstacle that a rolling player knocks away. When rolling, it plays a hit sound and
 * particle, stops MovingItem and flies off. In any other state it falls through to the base
 * GetItem.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class WuGongObs : MonsterBase
{
    public override void GetItem()
    {
	    if(GameData.Instance.CurPlayerState == PlayerState.Roll)
	    {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.BigHit);
            // The particle appears 5 units ahead of the monster and 1 unit up.
            SceneParticleController.Instance.PlayParticle("FX_guaiwushouji01", transform.position + transform.forward * 5 + transform.up, 1, null);
            StopCoroutine("MovingItem");
            StartCoroutine("MovingBack");
    	} else
	    {
            base.GetItem();
        }
    }

    IEnumerator MovingBack()
    {
        float flytime = 2.0f;
        float attackSpeed = 80;
        // It moves along local (0, 0.3, 1) at 80 per second for 2 seconds of unpaused time, then
        // hides.
        Vector3 attackDirect = Vector3.up * 0.3f + Vector3.forward;
        while (flytime > 0)
        {
            // The flight and its timer wait out a pause.
            while(GameData.Instance.IsPause)
            {
                yield return null;
            }
            flytime -= Time.deltaTime;
            transform.Translate(attackDirect * attackSpeed * Time.deltaTime, Space.Self);
            yield return null;
        }
		gameObject.SetActive(false);
    }
}
