// Stand-in for PathologicalGames PoolManager. This is NOT the real library: a plain object pool
// with only the members the game's scripts call. Pools are scene objects (the host creates them);
// the host registers each pool's prefabs with SpawnPool.Add.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>Every live SpawnPool, by its GameObject's name.</summary>
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();

        static PoolManager()
        {
            EngineHost.Resetting += Pools.Clear;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();

        void Awake()
        {
            PoolManager.Pools[name] = this;
        }

        void OnDestroy()
        {
            SpawnPool registered;
            if (PoolManager.Pools.TryGetValue(name, out registered) && registered == this)
            {
                PoolManager.Pools.Remove(name);
            }
        }

        /// <summary>The host's registration (not part of PoolManager's API): Spawn(prefab.name) clones prefab.</summary>
        public void Add(GameObject prefab)
        {
            prefabs[prefab.name] = prefab.transform;
        }

        /// <summary>Reuses a despawned instance of prefabName, else clones the registered prefab (an
        /// unregistered name gets a blank placeholder prefab). The instance is placed at the prefab's
        /// position and rotation, named prefabName, put under parent (or this pool) and activated.</summary>
        public Transform Spawn(string prefabName, Transform parent = null)
        {
            Transform prefab;
            if (!prefabs.TryGetValue(prefabName, out prefab))
            {
                prefab = EngineHost.CreatePlaceholder(prefabName, true).transform;
                prefabs[prefabName] = prefab;
            }
            Transform inst = null;
            List<Transform> idle;
            if (despawned.TryGetValue(prefabName, out idle) && idle.Count > 0)
            {
                inst = idle[idle.Count - 1];
                idle.RemoveAt(idle.Count - 1);
            }
            if (inst == null) inst = Instantiate(prefab.gameObject).transform;
            inst.name = prefabName;
            inst.position = prefab.position;
            inst.rotation = prefab.rotation;
            inst.SetParent(parent != null ? parent : transform);
            inst.gameObject.SetActive(true);
            return inst;
        }

        /// <summary>Deactivates instance and keeps it under this pool for the next Spawn of its name.</summary>
        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            instance.SetParent(transform);
            List<Transform> idle;
            if (!despawned.TryGetValue(instance.name, out idle))
            {
                idle = new List<Transform>();
                despawned[instance.name] = idle;
            }
            if (!idle.Contains(instance)) idle.Add(instance);
        }
    }
}
