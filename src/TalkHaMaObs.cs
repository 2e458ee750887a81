/*
 * Follows the same flow as TalkBianFuObs, with a shadow that Init shows and a hit hides. The
 * trigger plays a scare, MovingItem starts 1.267 seconds later, and LookBack plays one second
 * after that.
 */
using DG.Tweening;
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class TalkHaMaObs : MonsterBase
{
    public BoxCollider itemCollider;
    public GameObject shadow;

    public override void Init()
    {
        base.Init();

        moveDir = Vector3.forward;
        moveSpeed = 15;

        monsterAnimator.Talk();
        itemCollider.enabled = true;
        shadow.SetActive(true);
    }

    public override void PlayItemAnimation()
    {
    }

    public override void TriggerItemAnimation()
    {
        monsterAnimator.Scare();
        StartCoroutine("MoveForward");
    }

    /// <summary>
    /// An attack within 2.267 seconds of the trigger stops this coroutine by name, so LookBack is
    /// then skipped.
    /// </summary>
    IEnumerator MoveForward()
    {
        yield return new WaitForSeconds(1.267f);
        StartCoroutine("MovingItem");
        yield return new WaitForSeconds(1f);
        monsterAnimator.LookBack();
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
        shadow.SetActive(false);
        transform.parent = PlayerCamera.Instance.transform;
        float randomX = UnityEngine.Random.Range(0, 1.0f);
        // randomX above 0.5 places it at x = 0.8 in camera space, otherwise at x = -0.8, one unit
        // up with depth kept.
        int lrValue = (randomX > 0.5f ? 1 : -1);
        transform.localPosition = new Vector3(0.8f * lrValue, 1, transform.localPosition.z);
        yield return new WaitForSeconds(1.033f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A forced kill stops movement and then runs MonsterBase's attack handling instead of this
    /// class's camera-hit sequence.
    /// </summary>
    public override void MustKillEffect(int modelType)
    {
        StopCoroutine("MoveForward");
        StopCoroutine("MovingItem");
        base.BeAttackedAnimation();
    }
}
