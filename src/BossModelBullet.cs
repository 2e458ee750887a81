/*
 * Pooled bullet fired by BossModelBulletManager. After StartFire it flies along the player's
 * direction at 90 units/s while rising slightly. It returns itself to the manager after 80 units
 * or when it hits the boss or an obstacle.
 */
using UnityEngine;

public class BossModelBullet : PropBase
{
    bool isFiring = false;

    Transform selfTran;

    float moveDis;

    Vector3 moveDir;

    float detaLen;

    public float attackBossHP = 5.0f;

    float speed = 90f;

    float maxMoveDis = 80.0f;

    private void OnEnable()
    {
        selfTran = transform;
    }

    private void Update()
    {
        if (isFiring)
        {
            detaLen = speed * Time.deltaTime;
            // The bullet rises 2 units per second along its own up, on top of the forward move.
            selfTran.position += moveDir * detaLen + selfTran.up * Time.deltaTime * 2.0f;
            moveDis += detaLen;
            // At 90 units/s, 80 units take a little under 0.9 s.
            if (moveDis > maxMoveDis)
            {
                Recycle();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.CompareTo("Item") != 0)
        {
            return;
        }
        BossBase bossBase = other.GetComponent<BossBase>();
        ObstacleBase obstacle = other.GetComponentInParent<ObstacleBase>();
        // The boss check comes first, so a collider that has both components takes damage and does
        // not get the obstacle effect.
        if (bossBase != null)
        {
            bossBase.BeAttack(attackBossHP);
            SceneParticleController.Instance.PlayParticle("FX_guaiwushouji04", transform.position + moveDir * -1.5f + transform.up * Random.Range(-1.0f,1.0f) + transform.right * Random.Range(-0.5f, 0.5f), 1.5f);
            Recycle();
        }
        else if(obstacle != null)
        {
            SceneParticleController.Instance.PlayParticle("FX_guaiwushouji03", transform.position + moveDir * -1.5f, 1.5f);
            Recycle();
        }
    }

    public void StartFire()
    {
        isFiring = true;
        moveDis = 0;
        moveDir = PlayerController.Instance.GetPlayerDir();
    }

    void Recycle()
    {
        isFiring = false;
        gameObject.SetActive(false);
        BossModelBulletManager.Instance.Recycle(transform);
    }
}
