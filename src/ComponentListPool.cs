using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses the lists that component lookups fill; a list comes back empty from Get and goes back cleared.
/// </summary>
public static class ComponentListPool
{
    private static Stack<List<Component>> mPool = new Stack<List<Component>>();

    public static List<Component> Get()
    {
        return mPool.Count > 0 ? mPool.Pop() : new List<Component>();
    }

    public static void Release(List<Component> list)
    {
        list.Clear();
        mPool.Push(list);
    }
}
