/*
 * Base for collectible props. SetData loads coin, score and energy rewards per item id, and
 * GetItem grants them with random doubling. PlayItemAnimation plays the optional Animation and
 * particle. UseAbsorbAnim starts UseAbsorb, which eases the prop toward a point ahead of the
 * target each frame, then calls the possibly overridden GetItem when close or after a short
 * timeout. Subclasses usually finish pickup with HideObj.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PropBase : ItemBase
{
    [HideInInspector]
    public int addCoin;

    [HideInInspector]
    public int addScore;

    [HideInInspector]
    public int addPower;

    public Animation propAnim;

    public ParticleSystem propPS;

    public Transform modelTran;

    private float magnetTime;

    private float magnetCountTime;

    private float maxMagnetMoveTime;

    public bool isCanBeAbsorb = true;

    /// <summary>
    /// SmoothDamp's running velocity; neither Init nor Reset clears it between absorbs.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    private int coinDouble = 1;

    private int scoreDouble = 1;

    public override void SetData(int id)
    {
        base.SetData(id);
        this.addCoin = ItemData.Instance.GetAddCoin(id);
        this.addScore = ItemData.Instance.GetAddScore(id);
        this.addPower = ItemData.Instance.GetAddPower(id);
    }
    /// <summary>
    /// Does not call base.Init. It only clears the absorbing flag and re-enables itemAnimCollider.
    /// </summary>
    public override void Init()
    {
        this.isUseAbsorbing = false;
        if (this.itemAnimCollider != null)
        {
            this.itemAnimCollider.enabled = true;
        }
    }
    public override void GetItem()
    {
        ItemHelpManager.Instance.DailyMissionCheck(this.itemType);
        ItemHelpManager.Instance.PlaySound(this.id);
        if (this.addCoin > 0)
        {
            if (UnityEngine.Random.Range(0f, 1f) >= MonoSingletonBase<GameData>.Instance.coinDoubleRate)
            {
                this.coinDouble = 1;
            }
            else
            {
                this.coinDouble = 2;
                // Each doubled reward also shows the pet particle, so a pickup that doubles both
                // coin and score requests it twice.
                PlayerController.Instance.ShowPetParticle();
            }
            // For example, addCoin 1 with CoinMultiple 3 and a doubled roll adds 6 coins.
            MonoSingletonBase<GameData>.Instance.CollectCoin += this.addCoin * MonoSingletonBase<GameData>.Instance.CoinMultiple * this.coinDouble;
        }
        if (this.addScore > 0)
        {
            if (UnityEngine.Random.Range(0f, 1f) >= MonoSingletonBase<GameData>.Instance.scoreDoubleRate)
            {
                this.scoreDouble = 1;
            }
            else
            {
                this.scoreDouble = 2;
                PlayerController.Instance.ShowPetParticle();
            }
            MonoSingletonBase<GameData>.Instance.ScoreCount += this.addScore * MonoSingletonBase<GameData>.Instance.ScoreMultiple * this.scoreDouble;
        }
        if (this.addPower > 0)
        {
            MonoSingletonBase<GameData>.Instance.CurEnergyNum += this.addPower;
        }
    }
    public override void TriggerItemAnimation()
    {
    }
    public override void PlayItemAnimation()
    {
        if (this.itemAnimCollider != null)
        {
            this.itemAnimCollider.enabled = false;
        }
        if (this.propAnim != null)
        {
            this.propAnim.Play();
        }
        if (this.propPS != null)
        {
            this.propPS.Play();
        }
    }
    public override void Reset()
    {
        this.isUseAbsorbing = false;
        if (this.propAnim != null)
        {
            this.propAnim.Stop();
        }
        if (this.propPS != null)
        {
            this.propPS.Stop();
        }
    }
    public override void UseAbsorbAnim(Transform target, float absorbSpeed = 1f)
    {
        if (!this.isCanBeAbsorb)
        {
            return;
        }
        // Coroutines can't start on an inactive object, so a hidden prop is never pulled.
        if (base.gameObject.activeInHierarchy)
        {
            base.StartCoroutine(this.UseAbsorb(target, absorbSpeed));
        }
    }

    private IEnumerator UseAbsorb(Transform target, float absorbSpeed = 1f)
    {
        bool isLoop = true;
        this.isUseAbsorbing = true;
        // Smoothing time is maxRunSpeed divided by twice runSpeed. At half of max speed it starts
        // at 1 second, and at full speed at 0.5, scaled by absorbSpeed.
        this.magnetTime = MonoSingletonBase<GameData>.Instance.maxRunSpeed / (MonoSingletonBase<GameData>.Instance.runSpeed * 2f) * absorbSpeed;
        this.magnetCountTime = 0f;
        this.maxMagnetMoveTime = 0.3f;
        while (isLoop)
        {
            base.transform.position = Vector3.SmoothDamp(base.transform.position, target.position + target.up * 0.5f + target.forward * 3f, ref this.velocity, this.magnetTime);
            // Smoothing shrinks by 0.05 per frame until it reaches 0.1, so a start of 1.0 takes
            // about 18 frames.
            if (this.magnetTime > 0.1f)
            {
                this.magnetTime -= 0.05f;
            }
            this.magnetCountTime += Time.smoothDeltaTime;
            // The goal is recomputed each frame at 0.5 above and 3 ahead of the target. Collection
            // happens within 0.6 of it or after 0.3 seconds, whichever comes first.
            if (Vector3.Distance(base.transform.position, target.position + target.up * 0.5f + target.forward * 3f) < 0.6f || this.magnetCountTime > this.maxMagnetMoveTime)
            {
                isLoop = false;
                this.GetItem();
            }
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Deactivating also ends any coroutine running on this object, such as UseAbsorb.
    /// </summary>
    protected virtual void HideObj()
    {
        base.gameObject.SetActive(false);
    }
    public virtual void BeAttackedAnimation()
    {
    }
}
