/*
 * Score pickup that can also slide along its own back direction after being triggered. GetItem
 * shows the cliff or normal score particle, hides the leaf and drops addScore, passing false where
 * the flower and fruit pass true. When isMoving is set, PlayItemAnimation starts MovingItem and
 * Reset stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeafProp : PropBase
{
    public bool isMoving;

    private float speed = 25f;

    private Vector3 runDirect = Vector3.back;

    public override void GetItem()
    {
        base.GetItem();
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Cliff)
        {
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetCliffScore, true, 1f, null);
        }
        else
        {
            PlayerParticleController.Instance.ShowParticle(PlayerParticleType.GetScore, true, 1f, null);
        }
        this.HideObj();
        DropItemManager.Instance.DropScore(this.addScore, false);
    }
    public override void PlayItemAnimation()
    {
        base.PlayItemAnimation();
        if (this.isMoving)
        {
            base.StartCoroutine("MovingItem");
        }
    }

    private IEnumerator MovingItem()
    {
        while (base.gameObject.activeInHierarchy)
        {
            // Motion waits while the game is paused, before the run starts, or after death.
            while (MonoSingletonBase<GameData>.Instance.IsPause || !MonoSingletonBase<GameData>.Instance.isStartRun || MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return null;
            }
            // Translate is in local space, so a back direction at speed 25 moves the leaf 25 units
            // per second toward its own rear.
            base.transform.Translate(this.runDirect * this.speed * Time.deltaTime);
            yield return null;
        }
    }

    public override void Reset()
    {
        base.Reset();
        if (this.isMoving)
        {
            // Stopped by name, which matches how PlayItemAnimation starts it.
            base.StopCoroutine("MovingItem");
        }
        if (this.modelTran != null)
        {
            this.modelTran.localEulerAngles = Vector3.zero;
            this.modelTran.localScale = Vector3.one;
        }
    }
}
