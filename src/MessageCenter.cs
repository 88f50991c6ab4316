using System;
using System.Collections.Generic;

/// <summary>
/// 消息中心: named messages with one argument, run to the handlers registered under that name.
/// </summary>
public class MessageCenter
{
    private Dictionary<string, Delegate> mHandlers = new Dictionary<string, Delegate>();

    public void Register<T>(string msgName, CyMessageDelegate<T> handler)
    {
        Delegate handlers;
        mHandlers.TryGetValue(msgName, out handlers);
        mHandlers[msgName] = Delegate.Combine(handlers, handler);
    }

    public void Run<T>(string msgName, T arg)
    {
        Delegate handlers;
        if (mHandlers.TryGetValue(msgName, out handlers) && handlers is CyMessageDelegate<T>)
            ((CyMessageDelegate<T>)handlers)(arg);
    }
}
