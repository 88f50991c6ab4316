/*
 * Keeps a list of LogicBase objects and, as a SystemBase, passes its frame updates and level
 * unload and load notifications to each of them in list order. Access goes through a singleton
 * that is created lazily under a lock. AddLogic and RemoveLogic edit the list, and destroying the
 * manager destroys every logic and then empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 逻辑管理器的逻辑管理器，所有类型的逻辑类都是从这里管理的。
/// </summary>
public class LogicManager : SystemBase
{
    /// <summary>
    /// 全局处理全局进程的逻辑层的列表。
    /// </summary>
    private List<LogicBase> mGlobalLogicList;

    public LogicManager()
    {
        mGlobalLogicList = new List<LogicBase>();
    }

    #region Singleton
    private static object mLock = new object();
    private static LogicManager mInstance = null;

    /// <summary>
    /// 全局逻辑列表管理器的实例。
    /// </summary>
    public static LogicManager Instance
    {
        get
        {
            // The lock makes the null check and the creation one step, so concurrent first reads
            // share one instance; every later read also takes the lock.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new LogicManager();
                }

                return mInstance;
            }
        }
    }
    #endregion

    #region Inheritance Method
    /// <summary>
    /// 逻辑被初始化时，这种方法被称为。
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        CreateLogicInstance();
    }

    /// <summary>
    /// 当逻辑被破坏时，这种方法被称为。
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        ClearLogic();
    }

    /// <summary>
    /// 这种方法反复每帧调用。
    /// </summary>
    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);

        for (int i = 0; i < mGlobalLogicList.Count; i++)
        {
            // Only Update is passed on here, not FixedUpdate or LateUpdate. Count is re-read on
            // every pass, so a logic added during the loop is updated in the same frame.
            mGlobalLogicList[i].Update(deltaTime);
        }
    }

    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();

        for (int i = 0; i < mGlobalLogicList.Count; i++)
        {
            mGlobalLogicList[i].OnLevelGoingUnload();
        }
    }

    protected override void OnSystemLevelWasLoaded(int levelId)
    {
        base.OnSystemLevelWasLoaded(levelId);

        for (int i = 0; i < mGlobalLogicList.Count; i++)
        {
            mGlobalLogicList[i].OnLevelWasLoaded(levelId);
        }
    }
    #endregion

    #region Create Logic Instance
    /// <summary>
    /// 在这本书的所有逻辑实例创造小游戏逻辑层。
    /// </summary>
    private void CreateLogicInstance()
    {
    }
    #endregion

    #region Clear Logic
    /// <summary>
    /// 清除逻辑
    /// </summary>
    private void ClearLogic()
    {
        for (int i = 0; i < mGlobalLogicList.Count; i++)
        {
            // Each logic is destroyed before the list is cleared, so the manager keeps no
            // references to destroyed logics.
            mGlobalLogicList[i].Destroy();
        }

        mGlobalLogicList.Clear();
    }
    #endregion

    /// <summary>
    /// 添加逻辑。
    /// </summary>
    /// <param name="lb"></param>
    public void AddLogic(LogicBase lb)
    {
        // Because of the Contains check, adding a logic twice does nothing, so each logic updates
        // at most once per frame.
        if (!mGlobalLogicList.Contains(lb))
        {
            mGlobalLogicList.Add(lb);
        }
    }

    /// <summary>
    /// 删除逻辑。
    /// </summary>
    /// <param name="lb"></param>
    public void RemoveLogic(LogicBase lb)
    {
        // Removing a logic that is not in the list does nothing. Since AddLogic rejects
        // duplicates, Remove deletes the only copy.
        if (mGlobalLogicList.Contains(lb))
        {
            mGlobalLogicList.Remove(lb);
        }
    }
}
