/*
 * Talking monster obstacle that moves forward at speed 15 once triggered. TriggerItemAnimation
 * plays a scare, then starts the inherited MovingItem coroutine 3.533 seconds later. An attack
 * stops both coroutines by name, drops an item and pins the monster to the camera for 1.033
 * seconds before hiding it.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class TalkBianFuObs : MonsterBase
{
    public BoxCollider itemCollider;

    public override void Init()
    {
        base.Init();

        moveDir = Vector3.forward;
        moveSpeed = 15;

        monsterAnimator.Talk();
        itemCollider.enabled = true;
    }

    public override void PlayItemAnimation()
    {
    }

    public override void TriggerItemAnimation()
    {
        monsterAnimator.Scare();
        StartCoroutine("MoveForward");
    }

    IEnumerator MoveForward()
    {
        yield return new WaitForSeconds(3.533f);
        StartCoroutine("MovingItem");
    }

    public override void BeAttackedAnimation()
    {
        StopCoroutine("MoveForward");
        StopCoroutine("MovingItem");
        DropItem();
        PlayeHitParticle();
        monsterAnimator.HitScreen();
        StartCoroutine("IEHitScreen");
    }

    IEnumerator IEHitScreen()
    {
        itemCollider.enabled = false;
        transform.parent = PlayerCamera.Instance.transform;
        // A random value above 0.5 puts it at x = 0.8 in camera space, otherwise at x = -0.8; it
        // sits one unit up and keeps its depth.
        float randomX = UnityEngine.Random.Range(0, 1.0f);
        int lrValue = (randomX > 0.5f ? 1 : -1);
        transform.localPosition = new Vector3(0.8f * lrValue, 1, transform.localPosition.z);
        yield return new WaitForSeconds(1.033f);
        gameObject.SetActive(false);
    }

    public override void MustKillEffect(int modelType)
    {
        StopCoroutine("MoveForward");
        StopCoroutine("MovingItem");
        base.BeAttackedAnimation();
    }
}
