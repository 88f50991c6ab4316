// Stand-in of the PoolManager asset (not the real PathologicalGames code): pools that really reuse despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
        /// <summary>
        /// The registry is emptied whenever the host's Player.Reset raises its ResetAll event, a
        /// hook the real PoolManager does not have; by that point Loop.ResetAll has already
        /// destroyed the pool objects themselves.
        /// </summary>
        static PoolManager() { Player.ResetAll += () => Pools.pools.Clear(); }
    }

    public class SpawnPoolsDict
    {
        internal readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool Create(string poolName)
        {
            GameObject go = new GameObject(poolName + "Pool");
            SpawnPool pool = go.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            pools[poolName] = pool;
            return pool;
        }

        public SpawnPool this[string key] { get { return pools[key]; } }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();
        List<PrefabPool> prefabPools = new List<PrefabPool>();
        Dictionary<string, PrefabPool> keys = new Dictionary<string, PrefabPool>();

        public Transform group { get { return transform; } }

        public void CreatePrefabPool(PrefabPool prefabPool, string keyName)
        {
            if (prefabPool == null || prefabPool.prefab == null) { Debug.LogError("SpawnPool " + poolName + ": PrefabPool without a prefab"); return; }
            if (!prefabPools.Contains(prefabPool)) prefabPools.Add(prefabPool);
            prefabPool.spawnPool = this;
            keys[prefabPool.prefab.name] = prefabPool;
            if (!string.IsNullOrEmpty(keyName)) keys[keyName] = prefabPool;
            for (int i = prefabPool.Total; i < prefabPool.preloadAmount; i++)
                prefabPool.Park(prefabPool.NewInstance());
        }

        public Transform Spawn(string keyName)
        {
            PrefabPool pp;
            if (keyName == null) return null;
            if (!keys.TryGetValue(keyName, out pp)) pp = prefabPools.Find(p => p.ContainsRefName(keyName));
            return pp == null ? null : pp.SpawnInstance();
        }

        public Transform Spawn(Transform prefab)
        {
            if (prefab == null) return null;
            PrefabPool pp = prefabPools.Find(p => p.prefab == prefab);
            if (pp == null) { pp = new PrefabPool(prefab); CreatePrefabPool(pp, prefab.name); }
            return pp.SpawnInstance();
        }

        public void Despawn(Transform instance)
        {
            PrefabPool pp = prefabPools.Find(p => p.spawned.Contains(instance));
            if (pp == null) { Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool"); return; }
            pp.spawned.Remove(instance);
            pp.Park(instance);
        }

        public void DespawnAll()
        {
            foreach (PrefabPool pp in prefabPools)
                foreach (Transform t in pp.spawned.ToArray()) Despawn(t);
        }

        public void Release()
        {
            foreach (PrefabPool pp in prefabPools)
            {
                foreach (Transform t in pp.spawned) if (t != null) Destroy(t.gameObject);
                foreach (Transform t in pp.despawned) if (t != null) Destroy(t.gameObject);
                pp.spawned.Clear(); pp.despawned.Clear(); pp.spawnPool = null;
            }
            prefabPools.Clear(); keys.Clear(); _perPrefabPoolOptions.Clear();
        }

        void OnDestroy()
        {
            SpawnPool p;
            if (PoolManager.Pools.pools.TryGetValue(poolName, out p) && ReferenceEquals(p, this)) PoolManager.Pools.pools.Remove(poolName);
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool preloadTime = false; // preloading is done at once in CreatePrefabPool; the timing fields are only kept
        public int preloadFrames = 2;
        public float preloadDelay = 0f;
        public bool limitInstances = false;
        public int limitAmount = 100;
        public bool limitFIFO = false;
        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();
        readonly List<string> refNames = new List<string>();
        int made;

        public PrefabPool(Transform prefab) { this.prefab = prefab; }

        public void RegRefName(string refName) { if (!string.IsNullOrEmpty(refName) && !refNames.Contains(refName)) refNames.Add(refName); }
        public bool ContainsRefName(string refName) { return refNames.Contains(refName); }

        internal int Total { get { return spawned.Count + despawned.Count; } }

        internal Transform NewInstance()
        {
            Transform t = Object.Instantiate(prefab);
            t.name = prefab.name + (++made).ToString("000");
            return t;
        }

        internal void Park(Transform t)
        {
            t.gameObject.SetActive(false);
            t.SetParent(spawnPool.group, false);
            if (!despawned.Contains(t)) despawned.Add(t);
        }

        internal Transform SpawnInstance()
        {
            despawned.RemoveAll(t => t == null);
            spawned.RemoveAll(t => t == null);
            Transform inst;
            if (despawned.Count > 0) { inst = despawned[0]; despawned.RemoveAt(0); }
            else if (limitInstances && spawned.Count >= limitAmount)
            {
                if (!limitFIFO) return null;
                inst = spawned[0]; spawned.RemoveAt(0);
                inst.gameObject.SetActive(false);
            }
            else inst = NewInstance();
            inst.SetParent(spawnPool.group, false);
            inst.localPosition = prefab.localPosition;
            inst.localRotation = prefab.localRotation;
            inst.localScale = prefab.localScale;
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }
    }
}
