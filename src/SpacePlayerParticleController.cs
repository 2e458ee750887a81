/*
 * Plays pooled particle effects attached to the player. Init must run first to fetch the
 * "ParticlePool" pool. ShowParticle spawns the effect for the given type and re-parents it under
 * this object at zero local position and rotation. It plays the effect's ParticleSystem if one is
 * present and, with autoStop, returns the effect to the pool after waitTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 角色身上的粒子控制组件
/// </summary>
public class SpacePlayerParticleController : MonoBehaviour
{
    public static SpacePlayerParticleController Instance;

    SpawnPool particlePool;
    Transform particleTran;

    ParticleSystem particlePS;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        particlePool = PoolManager.Pools["ParticlePool"];
    }

    /// <summary>
    /// 自动隐藏
    /// </summary>
    /// <param name="waitTime">Wait time.</param>
    public void ShowParticle(PlayerParticleType pType, bool autoStop = false, float waitTime = 0)
    {
        switch (pType)
        {
            case PlayerParticleType.GetSpaceCoin:
                particleTran = particlePool.Spawn("FX_chidaoju01_space", transform.parent);
                break;
        }
        particleTran.parent = transform;
        particleTran.localPosition = Vector3.zero;
        particleTran.localEulerAngles = Vector3.zero;
        particleTran.gameObject.SetActive(true);
        particlePS = particleTran.GetComponent<ParticleSystem>();
        if (particlePS != null)
        {
            particlePS.Play();
        }
        if (autoStop)
        {
            // The coroutine receives the transform as an argument, so overlapping calls each
            // despawn their own effect even though particleTran is overwritten.
            StartCoroutine(IEHideParticle(particleTran, waitTime));
        }
    }

    IEnumerator IEHideParticle(Transform pTran, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        pTran.parent = particlePool.transform;
        particlePool.Despawn(pTran);
    }
}
