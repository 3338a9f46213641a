// Stand-in for PathologicalGames' PoolManager (headless): the registry of SpawnPools by name, filled by each
// SpawnPool as it wakes (BattleApp reads PoolManager.Pools["UiPool"] and ["GameObjectPool"]).
using System.Collections.Generic;

namespace PathologicalGames
{
    /// <summary>
    /// Registry of SpawnPools by name; unknown names throw as in PoolManager, but this stub lacks
    /// its Create, ContainsKey and TryGetValue.
    /// </summary>
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string key]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(key, out pool))
                {
                    throw new KeyNotFoundException("PoolManager: no SpawnPool named '" + key + "'");
                }
                return pool;
            }
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool current;
            if (pool.poolName != null && pools.TryGetValue(pool.poolName, out current) && ReferenceEquals(current, pool))
            {
                pools.Remove(pool.poolName);
            }
        }
    }
}
