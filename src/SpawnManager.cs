/*
 * Hands out pooled Transforms for effects, scenery, roads and items. It loads a prefab and
 * registers a new pool entry the first time a key is requested. Each Spawn method first asks its
 * SpawnPool for the key. On a miss it loads the prefab, wraps it with
 * PoolsManager.CreatePrefabItem, adds it to the named pool, keeps the loaded resource in mResList
 * and then takes an instance. The four pool fields are filled from PoolsManager in OnSystemInit
 * and again after each level load, so spawning needs one of those to have run first. ClearRes
 * destroys the kept resources when a level is about to unload or the system is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class SpawnManager : SystemBase {
	//物品通用路径
	private const string PropPath = "Prefabs/GameScene/Item/Prop/{0}";

	//系统生成资源
    private PathologicalGames.SpawnPool mItemPool;
    private PathologicalGames.SpawnPool mRoadPool;
    private PathologicalGames.SpawnPool mSceneryPool;
	private PathologicalGames.SpawnPool mEffectPool;	//特效

	//存储资源不释放
	private List<ResObject> mResList = new List<ResObject>();
	
	#region SIngleTon
	private static object mLock = new object();
	private static SpawnManager mInsntance = null;
	public static SpawnManager Instance
	{
		get
		{
			// The null check and the creation both run under mLock, so callers that arrive
			// together on first access get the same object.
			lock (mLock)
			{
				if (mInsntance == null)
				{
					mInsntance = new SpawnManager();
				}
				return mInsntance;
			}
		}
	}
	#endregion
	
	#region Effect
	public Transform SpawnEffect(string effectId,int maxCount = 1)
	{
		// A null result sends the method into the load below, which registers effectId as a new
		// entry in EffectPool.
		Transform effectTran = mEffectPool.Spawn(effectId);
		if (null == effectTran)
		{
			// For effectId "Hit" this loads "Prefabs/DLEffects/Hit", and the id itself becomes the
			// pool key.
			string path = string.Format("Prefabs/DLEffects/{0}",effectId);
			ResGameObject resPrefab = ObjectLoader.LoadGameObject(path, false);
			if(resPrefab == null)
			{
				return null;
			}

			// maxCount is passed through to the new entry. Effects default to 1 here, while the
			// other spawn methods default to 5.
			PathologicalGames.PrefabPool PrefabItem = PoolsManager.Instance.CreatePrefabItem(resPrefab.pPrefab.transform,maxCount,1,0);
			if(PrefabItem != null)
			{
				PoolsManager.Instance.AddPrefabToPool("EffectPool",PrefabItem,effectId);
				// Only a resource that became a pool entry is kept. The else branch destroys the
				// loaded resource instead, because no entry refers to it.
				mResList.Add(resPrefab);
				// The instance is taken through PoolsManager by pool name rather than from
				// mEffectPool, so this name must match the one used when adding the entry.
				effectTran = PoolsManager.Instance.GetPrefabFromPool("EffectPool",effectId);
			}
			else
			{
				resPrefab.Destroy();
			}
		}

		return effectTran;
	}
	
	public void DespawnEffect(Transform trans)
	{
		if(null != trans)
		{
			// Returns the object through PoolsManager by the "EffectPool" name, matching how
			// SpawnEffect registers and fetches effect entries.
			PoolsManager.Instance.ReturnPrfabToPool("EffectPool",trans);
		}
	}
	#endregion

    #region Scenery
    public Transform SpawnScenery(string tag, int sceneryId, int maxCount = 5)
    {
        Transform sceneryTran = null;
        // If the config has no row for sceneryId, the method returns null without touching the
        // pool.
        SceneryCfgUnit unit = CfgCollectorManager.Instance.pSceneryCfgReader.GetData(sceneryId);
        if (unit != null)
        {
            string id = unit.pId.ToString();
            sceneryTran = mSceneryPool.Spawn(id);
            if (null == sceneryTran)
            {
                ResGameObject resPrefab = ObjectLoader.LoadGameObject(unit.pResPath, false);
                if (resPrefab != null)
                {
                    PathologicalGames.PrefabPool PrefabItem = PoolsManager.Instance.CreatePrefabItem(resPrefab.pPrefab.transform, maxCount, 1, 0);
                    if (PrefabItem != null)
                    {
                        PoolsManager.Instance.AddPrefabToPool("SceneryPool", PrefabItem, id);
                        mResList.Add(resPrefab);
                        sceneryTran = PoolsManager.Instance.GetPrefabFromPool("SceneryPool", id);
                        // After the entry is registered and an instance taken, the loader's own
                        // copy is released. resPrefab stays in mResList so that ClearRes can
                        // destroy it later.
                        resPrefab.ReleaseGameObject();
                    }
                    else
                    {
                        resPrefab.Destroy();
                    }
                }
            }
        }

        return sceneryTran;
    }

    public void DespawnScenery(Transform trans)
    {
        if (null != trans)
        {
            // Unlike DespawnEffect, this returns the Transform straight to the cached
            // mSceneryPool.
            mSceneryPool.Despawn(trans);
        }
    }
	#endregion
	
    #region Road
    public Transform SpawnRoad(string tag, int roadId, int maxCount = 5)
    {
        Transform roadTran = null;
        // Follows the same flow as SpawnScenery, keyed by the road config's pId and registered
        // under "RoadPool".
        RoadCfgUnit unit = CfgCollectorManager.Instance.pRoadCfgReader.GetData(roadId);
        if (unit != null)
        {
            string id = unit.pId.ToString();
            roadTran = mRoadPool.Spawn(id);
            if (null == roadTran)
            {
                ResGameObject resPrefab = ObjectLoader.LoadGameObject(unit.pResPath, false);
                if (resPrefab != null)
                {
                    PathologicalGames.PrefabPool PrefabItem = PoolsManager.Instance.CreatePrefabItem(resPrefab.pPrefab.transform, maxCount, 1, 0);
                    if (PrefabItem != null)
                    {
                        PoolsManager.Instance.AddPrefabToPool("RoadPool", PrefabItem, id);
                        mResList.Add(resPrefab);
                        roadTran = PoolsManager.Instance.GetPrefabFromPool("RoadPool", id);
                        resPrefab.ReleaseGameObject();
                    }
                    else
                    {
                        resPrefab.Destroy();
                    }
                }
            }
        }

        return roadTran;
    }
	
    public void DespawnRoad(Transform trans)
    {		
		if(null != trans)
		{
            mRoadPool.Despawn(trans);
		}
    }
    #endregion

	#region Item
	public Transform SpawnItemByPath(string path, int maxCount = 5)
	{
		Transform itemTran = null;
		// Here the full resource path is the pool key. A prefab requested through SpawnItem(int)
		// under its id string would get a separate entry in the same ItemPool.
		itemTran = mItemPool.Spawn(path);
		if (null == itemTran)
		{
			ResGameObject resPrefab = ObjectLoader.LoadGameObject(path, false);
			if(resPrefab!=null)
			{
				PathologicalGames.PrefabPool PrefabItem = PoolsManager.Instance.CreatePrefabItem(resPrefab.pPrefab.transform, maxCount,1,0);
				if(PrefabItem != null)
				{
					PoolsManager.Instance.AddPrefabToPool("ItemPool", PrefabItem, path);
					mResList.Add(resPrefab);
					itemTran = PoolsManager.Instance.GetPrefabFromPool("ItemPool", path);
					resPrefab.ReleaseGameObject();
				}
				else
				{
					resPrefab.Destroy();
				}
			}
		}

		return itemTran;
	}

	//通用的item管理
	public Transform SpawnItem(string tag, string objName, int maxCount = 5)
	{
		// For objName "Coin", both the load path and the pool key become
		// "Prefabs/GameScene/Item/Prop/Coin".
		string path = string.Format(PropPath,objName);
		return SpawnItemByPath(path,maxCount);
	}

	//游戏场景中配置的item管理
	public Transform SpawnItem(string tag, int itemId, int maxCount = 5)
    {
        Transform itemTran = null;
        // Keyed by the item config's pId string rather than a path, and shares ItemPool with the
        // path-keyed entries.
        ItemCfgUnit unit = CfgCollectorManager.Instance.pItemCfgReader.GetData(itemId);
        if (unit != null)
        {
            string id = unit.pId.ToString();
            itemTran = mItemPool.Spawn(id);
            if (null == itemTran)
            {
                ResGameObject resPrefab = ObjectLoader.LoadGameObject(unit.pResPath, false);
                if (resPrefab != null)
                {
                    PathologicalGames.PrefabPool PrefabItem = PoolsManager.Instance.CreatePrefabItem(resPrefab.pPrefab.transform, maxCount, 1, 0);
                    if (PrefabItem != null)
                    {
                        PoolsManager.Instance.AddPrefabToPool("ItemPool", PrefabItem, id);
                        mResList.Add(resPrefab);
                        itemTran = PoolsManager.Instance.GetPrefabFromPool("ItemPool", id);
                        resPrefab.ReleaseGameObject();
                    }
                    else
                    {
                        resPrefab.Destroy();
                    }
                }
            }
        }

        return itemTran;
    }
	
    public void DespawnItem(Transform trans)
    {
        if (null != trans)
        {
            mItemPool.Despawn(trans);
        }
    }
	#endregion

    #region SystemBase  
    protected override void OnSystemLevelWasLoaded(int levelId)
    {
        base.OnSystemLevelWasLoaded(levelId);
        // Pool references are fetched again after each level load as well as in OnSystemInit.
        // These names must match the ones passed to AddPrefabToPool and ReturnPrfabToPool.
        mItemPool = PoolsManager.Instance.GetPoolByName("ItemPool");
        mRoadPool = PoolsManager.Instance.GetPoolByName("RoadPool");
        mSceneryPool = PoolsManager.Instance.GetPoolByName("SceneryPool");
		mEffectPool = PoolsManager.Instance.GetPoolByName("EffectPool");
    }

    protected override void OnSystemInit()
    {
        base.OnSystemInit();
        mItemPool = PoolsManager.Instance.GetPoolByName("ItemPool");
        mRoadPool = PoolsManager.Instance.GetPoolByName("RoadPool");
        mSceneryPool = PoolsManager.Instance.GetPoolByName("SceneryPool");
		mEffectPool = PoolsManager.Instance.GetPoolByName("EffectPool");
    }

    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();
        ClearRes();
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        ClearRes();
    }

    private void ClearRes()
    {
        for (int i = 0; i < mResList.Count; ++i)
        {
            mResList[i].Destroy();
        }
        // Clearing after the loop means a second ClearRes call, such as destroy after an unload,
        // does not destroy the same resources again.
        mResList.Clear();
    }
    #endregion
}
