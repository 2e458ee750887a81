/*
 * Player's boss-mode gun. StarFire plays the call-up and waits 1.6 s, then spawns a
 * BossModelBullet from ItemPool about every fireInterval seconds until StopFire ends the coroutine
 * and the flying state. isFiring tells other code, such as BossBase on death, that firing is on,
 * while isShooting marks that bullets are actually being spawned. The pause handler uses both
 * flags to mute and restore the sound and particles.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class BossModelBulletManager : MonoBehaviour
{
    /// <summary>
    /// Awake sets this, so the last instance to run Awake wins.
    /// </summary>
    public static BossModelBulletManager Instance = null;

    SpawnPool itemPool;

    float fireInterval = 0.1f;

    float fireTimeCal = 0;

    float fireTime = 0;

    public bool isFiring = false;

    bool isShooting = false;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        itemPool = PoolManager.Pools["ItemPool"];
    }

    void OnEnable()
    {
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += OnPauseEvent;
    }

    private void OnDisable()
    {
        MonoSingletonBase<GameData>.Instance.GameStateChangeEvent -= OnPauseEvent;
    }

    public void StarFire()
    {        
        // Preloading the timer makes the first bullet spawn on the first unpaused frame after the
        // delay.
        fireTimeCal = fireInterval;
        // Stopping by name first keeps at most one firing loop running.
        StopCoroutine("IEFire");
        StartCoroutine("IEFire");
        // isFiring becomes true right away, even though shooting starts only after the 1.6 s
        // delay, when isShooting does.
        isFiring = true;
        isShooting = false;
    }

    public void StopFire()
    {
        StopCoroutine("IEFire");
        PlayerController.Instance.HuluFly(false);
        PlayerParticleController.Instance.HideParticle(PlayerParticleType.HuLuFly);
        isFiring = false;
        isShooting = false;
        AudioManger.Instance.StopSound(AudioManger.SoundName.Shoot);
    }

    IEnumerator IEFire()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CallHuLu);
        PlayerController.Instance.HuluFly(true);
        // The 1.6 s wait runs on scaled time and ignores IsPause; only after it does the loop wait
        // out a pause.
        yield return new WaitForSeconds(1.6f);
        while (MonoSingletonBase<GameData>.Instance.IsPause)
        {
            yield return null;
        }
        isShooting = true;

        PlayerParticleController.Instance.ShowParticle(PlayerParticleType.HuLuFly);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Shoot);
        while (true)
        {
            if (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            else
            {
                fireTime -= Time.deltaTime;
                fireTimeCal += Time.deltaTime;
                // At most one bullet spawns per frame and the leftover time is dropped: with 0.033
                // s frames the timer passes 0.1 only on the 4th frame, so bullets come about every
                // 0.132 s.
                if (fireTimeCal > fireInterval)
                {
                    fireTimeCal = 0;
                    Transform bulletTran = itemPool.Spawn("BossModelBullet");
                    bulletTran.position = transform.position + Vector3.up * 0.5f;
                    bulletTran.forward = PlayerController.Instance.GetPlayerDir();
                    bulletTran.GetComponent<BossModelBullet>().StartFire();
                }
                yield return 0;
            }
        }
    }

    public void Recycle(Transform bulletTran)
    {
        itemPool.Despawn(bulletTran);
    }

    void OnPauseEvent(bool ispause, bool isgameend)
    {
        // Pausing mutes the shooting sound and hides the particle without stopping the coroutine,
        // which waits out the pause. Resuming brings them back only once shooting has begun.
        if (ispause == true)
        {
            if (isFiring)
            {
                AudioManger.Instance.StopSound(AudioManger.SoundName.Shoot);
                PlayerParticleController.Instance.HideParticle(PlayerParticleType.HuLuFly);
            } 
        }
        else
        {
            if (isShooting)
            {
                PlayerParticleController.Instance.ShowParticle(PlayerParticleType.HuLuFly);
                AudioManger.Instance.PlaySound(AudioManger.SoundName.Shoot);
            }          
        }
    }
}
