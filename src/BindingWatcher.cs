/*
 * Keeps one combined delegate per data kind; Notify calls every callback added by Watch and not
 * removed by UnWatch, in the order added.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 数据监听: watchers of a kind of data are told when it changes.
/// </summary>
public class BindingWatcher
{
    private Dictionary<BindingDataBase.ClassType, Action<object>> mWatchers = new Dictionary<BindingDataBase.ClassType, Action<object>>();

    public void Watch(BindingDataBase.ClassType type, Action<object> watcher)
    {
        Action<object> watchers;
        mWatchers.TryGetValue(type, out watchers);
        // For a new kind watchers is null, and null plus a delegate is that delegate; a callback
        // added twice runs twice.
        mWatchers[type] = watchers + watcher;
    }

    public void UnWatch(BindingDataBase.ClassType type, Action<object> watcher)
    {
        Action<object> watchers;
        if (mWatchers.TryGetValue(type, out watchers))
            mWatchers[type] = watchers - watcher;
    }

    public void Notify(BindingDataBase.ClassType type, object data)
    {
        Action<object> watchers;
        // Removing the last callback of a kind leaves a null entry under its key.
        if (mWatchers.TryGetValue(type, out watchers) && watchers != null)
            watchers(data);
    }
}
