/*
 * Spawns battle objects from the scene's PathologicalGames pools: models, effects and spines from "GameObjectPool"
 * (their prefab asked of ResManager, which answers at once for what the battle preload kept), UI number/tip effects
 * from "UiPool" (the prefab from the UI package, else the UI effects). Despawn returns an instance to the pool that
 * made it, or destroys an object no pool made.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class PoolTool
{
    public const string UI_POOL = "UiPool";
    public const string GAME_OBJECT_POOL = "GameObjectPool";

    private static Dictionary<string, Transform> m_UiPrefabs = new Dictionary<string, Transform>();

    public static void Spawn(string name, Transform parent, ResType type, Action<Transform> onSpawned)
    {
        Action<GameObject> spawn = delegate(GameObject prefab)
        {
            if (prefab == null)
            {
                Debuger.LogError("PoolTool: no " + type + " " + name);
                return;
            }
            Transform tran = PoolManager.Pools[GAME_OBJECT_POOL].Spawn(prefab.transform, parent);
            if (parent != null)
            {
                tran.localPosition = Vector3.zero;
                tran.localRotation = Quaternion.identity;
            }
            if (onSpawned != null)
            {
                onSpawned(tran);
            }
        };
        switch (type)
        {
            case ResType.Model:
                ResManager.GetInstance().ReqModel(name, spawn);
                break;
            case ResType.BattleSpine:
                ResManager.GetInstance().ReqBattleSpine(name, spawn);
                break;
            case ResType.BattleSpineEffect:
                ResManager.GetInstance().ReqBattleSpineEffect(name, spawn);
                break;
            default:
                ResManager.GetInstance().ReqBattleEffect(name, spawn);
                break;
        }
    }

    public static void Despawn(Transform instance)
    {
        Despawn(instance, GAME_OBJECT_POOL);
    }

    // count: how many copies the pool keeps ready for this effect (made now, parked in the pool).
    public static Transform SpawnUI(string name, int count)
    {
        Transform prefab;
        if (!m_UiPrefabs.TryGetValue(name, out prefab) || prefab == null)
        {
            GameObject go = null;
            ResManager.GetInstance().ReqUI(name, delegate(GameObject asset, string m, string i, object d) { go = asset; }, null, null, null);
            if (go == null)
            {
                ResManager.GetInstance().ReqUiEffect(name, delegate(GameObject asset) { go = asset; });
            }
            if (go == null)
            {
                Debuger.LogError("PoolTool: no UI prefab " + name);
                return null;
            }
            prefab = go.transform;
            m_UiPrefabs[name] = prefab;
            SpawnPool uiPool = PoolManager.Pools[UI_POOL];
            List<Transform> ready = new List<Transform>();
            for (int i = 1; i < count; i++)
            {
                ready.Add(uiPool.Spawn(prefab));
            }
            foreach (Transform t in ready)
            {
                uiPool.Despawn(t);
            }
        }
        return PoolManager.Pools[UI_POOL].Spawn(prefab);
    }

    public static void DespawnUI(Transform instance)
    {
        Despawn(instance, UI_POOL);
    }

    private static void Despawn(Transform instance, string poolName)
    {
        if (instance == null)
        {
            return;
        }
        SpawnPool pool = FindPool(poolName);
        if (pool != null && pool.IsSpawned(instance))
        {
            pool.Despawn(instance);
        }
        else
        {
            UnityEngine.Object.Destroy(instance.gameObject);
        }
    }

    // The pool of that name, or null once the battle scene (and its pools) is gone.
    private static SpawnPool FindPool(string poolName)
    {
        try
        {
            return PoolManager.Pools[poolName];
        }
        catch (KeyNotFoundException)
        {
            return null;
        }
    }
}
