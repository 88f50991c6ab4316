using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Boss 管理类
/// </summary>
public class BossManager
{
    private MonsterBoss mBoss = null;

    private List<ResObject> mResObjList = new List<ResObject>();
    // Use this for initialization
    public void Init()
    {
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void Release()
    {
        // Only a boss that was created successfully is handed back to the spawn pool, and only
        // once: the reference is dropped with it.
        if (null != mBoss)
        {
            SpawnManager.Instance.DespawnItem(mBoss.transform);
            mBoss = null;
        }
        for (int i = 0; i < mResObjList.Count; i++)
        {
            mResObjList[i].Destroy();
        }
        mResObjList.Clear();
    }

    /// <summary>
    /// 创建Boss
    /// </summary>
    /// <param name="bossId"></param>
    public void CreateBoss(int bossId)
    {
        BossData bossData;
        if (!ConfigDataT<BossData>.dataMap.TryGetValue(bossId, out bossData) || bossData == null)
        {
            Logger.Error("No Boss Data id=" + bossId);
            return;
        }
        Transform transBoss = SpawnManager.Instance.SpawnItemByPath(bossData.path, 1);
        if (null != transBoss)
        {
            //将boss挂在Root下
            transBoss.parent = null;
            MonsterBoss boss = transBoss.GetComponent<MonsterBoss>();
            if (null != boss)
            {
                boss.SetBossData(bossData);
                boss.Init();

                // Stored only once SetBossData and Init have run, so Release never despawns a boss
                // that was left half set up.
                mBoss = boss;
            }
        }
    }



}
