/*
 * SetFire must run after each spawn, because it caches the pool, sets the target and starts the
 * flight. Update then moves the firework only while the run is unpaused, and the trigger acts only
 * while it flies.
 */
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The firework a NormalFireCrackerProp launches: it flies to its target point, smashing the
/// obstacles it meets on the way, then bursts and goes back to "ItemPool".
/// </summary>
public class NormalFireCrackerFlyAttackProp : MonoBehaviour
{
    public float speed = 50.0f;

    private SpawnPool itemPool;

    private Vector3 targetPos;

    private bool isFly;

    public void SetFire(Vector3 target)
    {
        itemPool = PoolManager.Pools["ItemPool"];
        targetPos = target;
        isFly = true;
        Vector3 dir = targetPos - transform.position;
        // A firework spawned at its target has no direction, so its facing is left unchanged.
        if (dir != Vector3.zero)
        {
            transform.forward = dir.normalized;
        }
    }

    void Update()
    {
        if (!isFly || MonoSingletonBase<GameData>.Instance.IsPause)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);
        // MoveTowards lands exactly on the target, so this check always ends the flight.
        if (Vector3.Distance(transform.position, targetPos) < 0.1f)
        {
            // Cleared before despawning, so a reused firework stays still until its next SetFire.
            isFly = false;
            SceneParticleController.Instance.PlayParticle("FX_guaiwushouji02", transform.position, 1.5f);
            itemPool.Despawn(transform);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (!isFly || !col.CompareTag("Item"))
        {
            return;
        }
        // The Item tag is on a child collider, so the obstacle script is looked up on its parent.
        ObstacleBase obs = col.transform.parent.GetComponent<ObstacleBase>();
        if (obs != null)
        {
            obs.MustKillEffect(MonoSingletonBase<GameData>.Instance.selectedModelType);
        }
    }
}
