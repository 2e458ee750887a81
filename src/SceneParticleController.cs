using System.Collections;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 场景特效: shows an effect from "ParticlePool" at a place, optionally facing a direction and
/// following a parent, and hands it back to the pool after its time.
/// </summary>
public class SceneParticleController : MonoBehaviour
{
    public static SceneParticleController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PlayParticle(string particleName, Vector3 pos, float time = 1f, Transform parent = null)
    {
        Show(particleName, pos, parent, time);
    }

    public void PlayParticle(string particleName, Vector3 pos, Vector3 dir, float time = 1f, Transform parent = null)
    {
        Show(particleName, pos, parent, time).forward = dir;
    }

    Transform Show(string particleName, Vector3 pos, Transform parent, float time)
    {
        SpawnPool particlePool = PoolManager.Pools["ParticlePool"];
        Transform particleTran = particlePool.Spawn(particleName);
        particleTran.parent = parent;
        particleTran.position = pos;
        StartCoroutine(Recycle(particlePool, particleTran, time));
        return particleTran;
    }

    IEnumerator Recycle(SpawnPool particlePool, Transform particleTran, float time)
    {
        yield return new WaitForSeconds(time);
        particleTran.parent = particlePool.transform;
        particlePool.Despawn(particleTran);
    }
}
