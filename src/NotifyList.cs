/*
 * Generic listener list that defers removals while a notification pass runs. Callers wrap
 * iteration in BeginNotify and EndNotify and read listeners through Count and the indexer.
 * RemoveListener called during a pass only queues the listener, and EndNotify applies the queue,
 * so the list does not shift under an index loop. Adding is never deferred, and duplicates are
 * ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotifyList<T>
{
    /// <summary>
    /// 是否主动通知事件
    /// </summary>
    private bool mIsNotify = false;

    /// <summary>
    /// 主动通知的监听器列表
    /// </summary>
    private List<T> mNotifyList = new List<T>();

    /// <summary>
    /// 将要删除的主动通知监听器列表
    /// </summary>
    private List<T> mPendingDelList = new List<T>();

    /// <summary>
    /// 主动通知监听器列表的数量
    /// </summary>
    public int Count
    {
        get
        {
            return mNotifyList.Count;
        }
    }

    /// <summary>
    /// 主动通知监听器列表的监听器
    /// </summary>
    /// <param name="index">主动通知监听器列表的索引</param>
    /// <returns>监听器</returns>
    public T this[int index]
    {
        get
        {
            // An out-of-range index returns default(T), which is null for reference types, instead
            // of throwing.
            if (index < 0 || index >= mNotifyList.Count)
            {
                return default(T);
            }
            return mNotifyList[index];
        }
    }

    /// <summary>
    /// 清除所有主动通知的监听器
    /// </summary>
    public void Clear()
    {
        mNotifyList.Clear();
        mPendingDelList.Clear();
        // Resetting the flag here means a Clear during a pass ends deferral without needing
        // EndNotify.
        mIsNotify = false;
    }

    /// <summary>
    /// 添加一个监听器到主动通知的监听器列表中
    /// </summary>
    /// <param name="listener"> 要添加的监听器</param>
    public void AddListener(T listener)
    {
        if (!mNotifyList.Contains(listener))
        {
            mNotifyList.Add(listener);
        }
    }

    /// <summary>
    /// 将一个监听器从主动通知的监听器列表中删除
    /// 如果此时主动通知的监听器列表正在被遍历，那么将这个监听器添加到等待移除列表中
    /// 否则直接移除
    /// </summary>
    /// <param name="listener">要删除的监听器</param>
    public void RemoveListener(T listener)
    {
        if (mIsNotify)
        {
            // The queue may hold duplicates or listeners that were never added; EndNotify checks
            // each entry with Contains, so neither causes an error.
            mPendingDelList.Add(listener);
        }
        else
        {
            if (mNotifyList.Contains(listener))
            {
                mNotifyList.Remove(listener);
            }
        }
    }

    /// <summary>
    /// 开始执行主动通知
    /// </summary>
    public void BeginNotify()
    {
        mIsNotify = true;
    }

    /// <summary>
    /// 结束执行主动通知
    /// 同时移除等待移除列表中所有的监听器
    /// </summary>
    public void EndNotify()
    {
        if (mPendingDelList.Count > 0)
        {
            for (int i = 0; i < mPendingDelList.Count; ++i)
            {
                if (mNotifyList.Contains(mPendingDelList[i]))
                {
                    mNotifyList.Remove(mPendingDelList[i]);
                }
            }
            mPendingDelList.Clear();
        }
        // The flag is a bool, not a counter, so in nested Begin and End pairs the first EndNotify
        // ends deferral.
        mIsNotify = false;
    }
}
