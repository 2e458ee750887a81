/*
 * Plays player effects by PlayerParticleType. Each effect is spawned from the "ParticlePool"
 * SpawnPool on its first request and cached in particleTable, so later requests restart the same
 * object instead of spawning again. HideParticle stops, deactivates and despawns the cached
 * instance and forgets it, so the next ShowParticle spawns anew. Init must run first, since it
 * sets both Instance and the pool. With autoStop, a ParticleItem on the effect, added if absent,
 * is handed the type and wait time through StopParticle.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;


/*特效顺便说明一下*/
/*
	FX_gundongyan01			 翻滚
	FX_bianda01_hg         加加变大
	FX_jiasu01				加速
	FX_jifen01           增加积分
	FX_jifen02          增加积分
	FX_jinbi01				增加金币
	FX_jinbi02          增加金币
	hg_feixingqi01                      飞行器
 */

/// <summary>
/// 玩家特效控制器
/// </summary>
public class PlayerParticleController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Init rather than Awake, so it is null until Init runs.
    /// </summary>
    public static PlayerParticleController Instance;

    SpawnPool particlePool;
    /// <summary>
    /// Holds at most one live effect per type: a key is added on spawn and removed by HideParticle.
    /// </summary>
    Dictionary<PlayerParticleType, Transform> particleTable = new Dictionary<PlayerParticleType, Transform>();
    /// <summary>
    /// particleTran, particlePS and particleItem are scratch fields overwritten by each call.
    /// </summary>
    Transform particleTran;
    ParticleSystem particlePS;
    ParticleItem particleItem;

    //init
    public void Init()
    {
        Instance = this;
        particlePool = PoolManager.Pools["ParticlePool"];
    }
    //show
    public void ShowParticle(PlayerParticleType pType, bool autoStop = false, float waitTime = 0f, Transform parent = null)
    {
        //find
        if (particleTable.ContainsKey(pType))
        {
            particleTran = particleTable[pType];
            particlePS = particleTran.GetComponent<ParticleSystem>();
            // Toggling the object off and on and then calling Play restarts an effect that is
            // already showing.
            particleTran.gameObject.SetActive(false);
            particleTran.gameObject.SetActive(true);
            if (particlePS != null) particlePS.Play();

            if (autoStop)
            {
                particleItem = particleTran.GetComponent<ParticleItem>();
                if (particleItem == null)
                {
                    particleItem = particleTran.gameObject.AddComponent<ParticleItem>();
                }
                particleItem.StopParticle(pType, waitTime);
            }
            // Returning here skips the spawn and the Add below, which would throw on a key already
            // present.
            return;
        }
        //create
        switch (pType)
        {
            // Each effect is spawned under this object's parent and then reparented below. GetProp
            // reuses the coin effect name.
            case PlayerParticleType.Roll: particleTran = particlePool.Spawn("FX_gundongyan01", transform.parent); break;
            case PlayerParticleType.Change: particleTran = particlePool.Spawn("FX_bianda01_hg", transform.parent); break;
            case PlayerParticleType.SpeedUp: particleTran = particlePool.Spawn("FX_jiasu01", transform.parent); break;
            case PlayerParticleType.Magnet: particleTran = particlePool.Spawn("FX_citie01", transform.parent); break;
            case PlayerParticleType.Shield: particleTran = particlePool.Spawn("FX_hudun01", transform.parent); break;
            case PlayerParticleType.GetCoin: particleTran = particlePool.Spawn("FX_jinbi01", transform.parent); break;
            case PlayerParticleType.GetProp: particleTran = particlePool.Spawn("FX_jinbi01", transform.parent); break;
            case PlayerParticleType.GetScore: particleTran = particlePool.Spawn("FX_jifen01", transform.parent); break;
            case PlayerParticleType.GetCliffScore: particleTran = particlePool.Spawn("FX_jifen02", transform.parent); break;
            case PlayerParticleType.GetCliffCoin: particleTran = particlePool.Spawn("FX_jinbi02", transform.parent); break;
            // Attack has no effect and returns before any parenting or caching.
            case PlayerParticleType.Attack: return;

            case PlayerParticleType.HuLuFly: particleTran = particlePool.Spawn("FX_baohulu01", transform.parent); break;
            case PlayerParticleType.PetShield1: particleTran = particlePool.Spawn("FX_chongwuhudun01", transform.parent); break;
            case PlayerParticleType.PetShield2: particleTran = particlePool.Spawn("FX_chongwuhudun02", transform.parent); break;
            case PlayerParticleType.AddHp1: particleTran = particlePool.Spawn("FX_chongwuzhiliao01", transform.parent); break;
            case PlayerParticleType.AddHp2: particleTran = particlePool.Spawn("FX_chongwuzhiliao02", transform.parent); break;
            case PlayerParticleType.PetDoubleCoin: particleTran = particlePool.Spawn("FX_chonwujinbi01", transform.parent); break;
            case PlayerParticleType.PetDoubleScore: particleTran = particlePool.Spawn("FX_chonwujifen01", transform.parent); break;

            case PlayerParticleType.MechEnd: particleTran = particlePool.Spawn("FX_bianshen_hg", transform.parent); break;
            case PlayerParticleType.Meching: particleTran = particlePool.Spawn("FX_kaixinjiasu01_hg", transform.parent); break;
            case PlayerParticleType.MechZhaDi: particleTran = particlePool.Spawn("FX_zhadi01_hg", transform.parent); break;
            case PlayerParticleType.Fly: particleTran = particlePool.Spawn("hg_feixingqi01", transform.parent); break;
            case PlayerParticleType.PreMeching: particleTran = particlePool.Spawn("FX_bianshen02", transform.parent); break;

            default: break;
        }
        // With no parent given, the effect follows this object. The zeroed local pose puts it at
        // the parent's origin.
        if (parent == null)
        {
            particleTran.parent = this.transform;
        }
        else
        {
            particleTran.parent = parent;
        }
        particleTran.localPosition = Vector3.zero;
        particleTran.localEulerAngles = Vector3.zero;
        particleTran.gameObject.SetActive(true);
        particlePS = particleTran.GetComponent<ParticleSystem>();
        if (particlePS != null) particlePS.Play();
        // The key is known to be absent here, because the cached case returned above.
        particleTable.Add(pType, particleTran);

        if (autoStop)
        {
            // A ParticleItem is added when none is present, as on the replay path above.
            particleItem = particleTran.GetComponent<ParticleItem>();
            if (particleItem == null)
            {
                particleItem = particleTran.gameObject.AddComponent<ParticleItem>();
            }
            particleItem.StopParticle(pType, waitTime);
        }
    }
    //hide
    public void HideParticle(PlayerParticleType pType)
    {
        //find
        if (!particleTable.ContainsKey(pType))
        {
            // A type that was never shown, or is already hidden, is ignored.
            return;
        }
        particleTran = particleTable[pType];
        particlePS = particleTran.GetComponent<ParticleSystem>();

        //stop
        if (particlePS != null) particlePS.Stop();
        //hide
        particleTran.gameObject.SetActive(false);
        //despawn
        particlePool.Despawn(particleTran);

        // Removing the key makes the next ShowParticle of this type spawn a fresh instance.
        particleTable.Remove(pType);
    }
}
