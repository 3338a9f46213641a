// Stand-in for PathologicalGames' SpawnPool (headless): a component that instantiates real copies of a prefab, keeps
// despawned copies (deactivated, parked under the pool's own transform) and hands them out again on the next Spawn.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        // The name the pool registers under in PoolManager.Pools; empty means the GameObject's name.
        public string poolName = "";

        private class PrefabPool
        {
            public readonly List<Transform> spawned = new List<Transform>();
            public readonly List<Transform> despawned = new List<Transform>();
        }

        private readonly Dictionary<Transform, PrefabPool> prefabPools = new Dictionary<Transform, PrefabPool>();
        private readonly Dictionary<Transform, PrefabPool> owners = new Dictionary<Transform, PrefabPool>();

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name;
            }
            PoolManager.Pools.Add(this);
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation, transform);
        }

        public Transform Spawn(Transform prefab, Transform parent)
        {
            return Spawn(prefab, prefab.position, prefab.rotation, parent);
        }

        /// <summary>
        /// Unlike PoolManager's SpawnPool, which calls OnSpawned on the spawned instance, this stub
        /// sends no message; a reused or new copy only gets its parent, position and rotation set
        /// and is activated.
        /// </summary>
        public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation, Transform parent)
        {
            PrefabPool pp;
            if (!prefabPools.TryGetValue(prefab, out pp))
            {
                pp = new PrefabPool();
                prefabPools.Add(prefab, pp);
            }
            Transform inst = null;
            while (pp.despawned.Count > 0 && inst == null)
            {
                inst = pp.despawned[pp.despawned.Count - 1];
                pp.despawned.RemoveAt(pp.despawned.Count - 1);
                if (inst == null)
                {
                    owners.Remove(inst);
                }
            }
            if (inst == null)
            {
                GameObject go = Object.Instantiate(prefab.gameObject) as GameObject;
                inst = go.transform;
                owners[inst] = pp;
            }
            inst.parent = parent != null ? parent : transform;
            inst.position = position;
            inst.rotation = rotation;
            inst.gameObject.SetActive(true);
            pp.spawned.Add(inst);
            return inst;
        }

        public bool IsSpawned(Transform instance)
        {
            PrefabPool pp;
            return instance != null && owners.TryGetValue(instance, out pp) && pp.spawned.Contains(instance);
        }

        /// <summary>
        /// Unlike PoolManager's SpawnPool, no OnDespawned message is sent here; the instance is
        /// only deactivated and parked under the pool's transform.
        /// </summary>
        public void Despawn(Transform instance)
        {
            PrefabPool pp;
            if (instance == null || !owners.TryGetValue(instance, out pp) || !pp.spawned.Remove(instance))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool");
                return;
            }
            instance.gameObject.SetActive(false);
            instance.parent = transform;
            pp.despawned.Add(instance);
        }

        public void DespawnAll()
        {
            foreach (PrefabPool pp in prefabPools.Values)
            {
                List<Transform> live = new List<Transform>(pp.spawned);
                foreach (Transform inst in live)
                {
                    if (inst == null)
                    {
                        pp.spawned.Remove(inst);
                        continue;
                    }
                    Despawn(inst);
                }
            }
        }
    }
}
