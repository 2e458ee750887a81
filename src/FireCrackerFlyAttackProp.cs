/*
 * Homing firecracker that flies from where it was spawned to a point 3.5 units above the current
 * boss, speeding up and turning harder each frame. On arrival it returns to ItemPool and deals
 * damage only if SetFire marked it as a real attack. SetFire does nothing when no boss is active,
 * so the prop then never flies.
 */
using PathologicalGames;
using UnityEngine;

public class FireCrackerFlyAttackProp : PropBase
{
    SpawnPool itemPool;

    Transform selfTran;

    Transform bossTran;

    bool isFly = false;

    public float attackBossHp = 40;

    bool isRealAttack = false;

    float speed = 50.0f;

    float speedAcc = 0.6f;

    float maxSpeed = 120.0f;

    Vector3 bossOffset = new Vector3(0f, 3.5f, 0f);

    float angleSpeed = 0.1f;

    void Start()
    {
        itemPool = PoolManager.Pools["ItemPool"];
    }

    public void SetFire(float attack, bool isRealAttak)
    {
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            return;
        }
        bossTran = SingletonBase<BossManager>.Instance.currentBoss.transform;
        selfTran = transform;
        this.attackBossHp = attack;
        isFly = true;
        isRealAttack = isRealAttak;
        angleSpeed = 0.1f;
        speed = 50f;
        // A random roll of up to 40° either way makes each firecracker curve differently.
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(-40.0f, 40.0f));
    }

    void Update()
    {
        if (MonoSingletonBase<GameData>.Instance.IsPause)
        {
            return;
        }
        if (isFly)
        {
            UpdateFlyToBoss();
        }
    }

    private void UpdateFlyToBoss()
    {
        // On each unpaused frame the turn rate grows by 0.04 toward about 8 and speed by 0.6
        // toward 120, so starting from 50, top speed comes after about 117 frames.
        if (angleSpeed < 8)
        {
            angleSpeed += 0.04f;
        }

        if (speed < maxSpeed)
        {
            speed += speedAcc;
        }
        Vector3 targetPos = bossOffset + bossTran.position;

        Vector3 dir = targetPos - selfTran.position;
        //旋转方向
        Vector3 rolDir = Vector3.Lerp(selfTran.up, dir, angleSpeed * Time.deltaTime);
        // The nose is blended toward the target by angleSpeed × frame time, and the up setter
        // takes the blended vector as the new direction.
        selfTran.up = rolDir;
        selfTran.Translate(0, speed * Time.deltaTime, 0);

        // Once the boss is dead or gone, the firecracker goes back to the pool without a hit.
        if (SingletonBase<BossManager>.Instance.currentBoss == null)
        {
            gameObject.SetActive(false);
            itemPool.Despawn(transform);
            isFly = false;
            return;
        }

        if (Vector3.Distance(selfTran.position, targetPos) < 1f)
        {
            gameObject.SetActive(false);
            {
                itemPool.Despawn(transform);
                if (isRealAttack)
                {
                    SceneParticleController.Instance.PlayParticle("FX_guaiwushouji02", transform.position + PlayerController.Instance.GetPlayerDir() * - 2.0f, 1.5f);
                    SingletonBase<BossManager>.Instance.currentBoss.BeAttack(attackBossHp);
                }
            }
            isFly = false;
        }
    }
}
