/*
 * Keeps named SpawnPool objects parented under this object, creating each on first use. A caller
 * builds a PrefabPool with CreatePrefabItem, registers it with AddPrefabToPool, then spawns and
 * despawns through the pool name. ReleasePools tears every pool down.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;

/// <summary>
/// 对象池管理 兼容2d和3d (非线程安全) 需要逻辑层自己管理 这里预处理同时存多少个模型 会暴涨内存 PrefabPool 这东西
/// </summary>
public class PoolsManager : MonoSingleton<PoolsManager>
{
    private Dictionary<string, SpawnPool> SpawnPoolDic = new Dictionary<string, SpawnPool>();
    /// <summary>
    /// 初始化要在使用前处理  要保证创建出来的prefabe预设放到场景里
    /// </summary>
    private SpawnPool CreatePool(string poolName = "DefaultPool")
    {
        SpawnPool curPool = PoolManager.Pools.Create(poolName);
        curPool.group.parent = transform;
        // Add throws on a duplicate name, but GetPoolByName only calls this for names not yet
        // stored.
        SpawnPoolDic.Add(poolName, curPool);
        return curPool;
    }

    public PrefabPool CreatePrefabItem(Transform vPrefab = null, int maxCount = 5, int loadFrames = 1, float delayTm = 0.0f)
    {
        PrefabPool tempPrefabPool = new PrefabPool(vPrefab);
        tempPrefabPool.prefab = vPrefab;
        tempPrefabPool.preloadAmount = maxCount;       // 缓存个数
        tempPrefabPool.preloadTime = true;
        tempPrefabPool.preloadFrames = loadFrames;
        tempPrefabPool.preloadDelay = delayTm;
        tempPrefabPool.limitInstances = true;
        return tempPrefabPool;
    }

    public void AddPrefabToPool(string poolName = "DefaultPool", PrefabPool prefabPool = null, string keyName = null)
    {
        SpawnPool curSpawnPool = GetPoolByName(poolName);
        // prefabPool must not be null here, because its prefab is read.
        PrefabPool prepool = IsPrefabInPool(curSpawnPool, prefabPool.prefab);
        if (prepool == null)
        {
            // Listing it in _perPrefabPoolOptions lets IsPrefabInPool and the reference-name
            // fallback in GetPrefabFromPool find it later.
            curSpawnPool._perPrefabPoolOptions.Add(prefabPool);
            curSpawnPool.CreatePrefabPool(prefabPool, keyName);
        }
        else
        {
            // The same prefab added again gets no second pool; keyName is only recorded as another
            // name it can be spawned by.
            prepool.RegRefName(keyName);
        }
    }

    public Transform GetPrefabFromPool(string poolName = "DefaultPool", string prefabName = "")
    {
        SpawnPool curSpawnPool = GetPoolByName(poolName);
        Transform prefab = curSpawnPool.Spawn(prefabName);
        // If spawning by that name yields null, the first pool whose registered names include it
        // is spawned instead. For example, a prefab added with key "Enemy" can then be spawned as
        // "Enemy".
        if (null == prefab)
        {
            for (int i = 0; i < curSpawnPool._perPrefabPoolOptions.Count; ++i)
            {
                if (curSpawnPool._perPrefabPoolOptions[i].ContainsRefName(prefabName))
                {
                    prefab = curSpawnPool.Spawn(curSpawnPool._perPrefabPoolOptions[i].prefab);
                    break;
                }
            }
        }
        return prefab;
    }

    public void ReturnPrfabToPool(string poolName = "DefaultPool", Transform prefab = null)
    {
        SpawnPool curSpawnPool = GetPoolByName(poolName);
        curSpawnPool.Despawn(prefab);
    }

    private PrefabPool IsPrefabInPool(SpawnPool vSpool, Transform vPrefabPoolItem)
    {
        for (int i = 0; i < vSpool._perPrefabPoolOptions.Count; ++i)
        {
            // The first entry with the same prefab Transform wins.
            if (vSpool._perPrefabPoolOptions[i].prefab == vPrefabPoolItem)
            {
                return vSpool._perPrefabPoolOptions[i];
            }
        }
        return null;
    }

    public SpawnPool GetPoolByName(string poolName = "DefaultPool")
    {
        // Any method given an unknown pool name therefore creates that pool.
        if (SpawnPoolDic.ContainsKey(poolName))
        {
            return SpawnPoolDic[poolName];
        }
        else
        {
            return CreatePool(poolName);
        }
    }

    public void ReleasePools()
    {
        foreach (string key in SpawnPoolDic.Keys)
        {
            SpawnPoolDic[key].DespawnAll();
            SpawnPoolDic[key].Release();
            Destroy(SpawnPoolDic[key].gameObject);
        }
        // Cleared after the loop, since the dictionary must not change while its keys are
        // enumerated.
        SpawnPoolDic.Clear();
    }
}
