// Stand-in of the Unity engine (not the real engine): GameObject, Component, Behaviour, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

public sealed class GameObject : Object
{
    internal static readonly List<GameObject> s_all = new List<GameObject>();
    internal readonly List<Component> m_comps = new List<Component>();
    internal bool m_activeSelf = true, m_scene, m_dying;
    public int layer;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name)
    {
        m_name = name ?? "";
        m_scene = true;
        m_comps.Add(new Transform { m_go = this });
        s_all.Add(this);
    }
    public GameObject(string name, params Type[] components) : this(name)
    {
        foreach (var t in components) AddComponent(t);
    }

    public Transform transform => m_comps.Count > 0 ? m_comps[0] as Transform : null;
    public GameObject gameObject => this;
    public bool activeSelf => m_activeSelf;
    public bool activeInHierarchy { get { var p = transform.m_parent; return m_activeSelf && (p == null || p.gameObject.activeInHierarchy); } }
    internal bool InScene { get { var t = transform; while (t.m_parent != null) t = t.m_parent; return t.gameObject.m_scene && !m_destroyed && !m_dying; } }
    internal bool Live => InScene && activeInHierarchy;

    public void SetActive(bool value)
    {
        // A destroyed object ignores SetActive without any message, while Unity throws a
        // MissingReferenceException for a call on a destroyed GameObject.
        if (m_activeSelf == value || m_destroyed) return;
        m_activeSelf = value;
        SyncTree();
    }

    internal void SyncTree()
    {
        var p = transform.m_parent;
        Sync(InScene && (p == null || p.gameObject.activeInHierarchy));
    }
    void Sync(bool parentLive)
    {
        if (m_destroyed) return;
        bool live = parentLive && m_activeSelf;
        foreach (var c in m_comps.ToArray()) c.Sync(live);
        foreach (var ch in transform.m_children.ToArray()) ch.gameObject.Sync(live);
    }

    internal void ReplaceTransform(Transform nt)
    {
        var old = transform;
        if (old.GetType() == nt.GetType()) return;
        nt.m_go = this;
        nt.CopyLocal(old);
        nt.m_parent = old.m_parent;
        if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = nt;
        nt.m_children.AddRange(old.m_children);
        foreach (var ch in nt.m_children) ch.m_parent = nt;
        old.m_children.Clear(); old.m_parent = null; old.m_destroyed = true;
        m_comps[0] = nt;
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public Component AddComponent(Type componentType)
    {
        if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
        {
            Debug.LogError("AddComponent: " + componentType + " is not a component type");
            return null;
        }
        foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            if (rc.m_Type0 != null && !rc.m_Type0.IsAbstract && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
        if (typeof(Transform).IsAssignableFrom(componentType))
        {
            if (!componentType.IsInstanceOfType(transform)) ReplaceTransform((Transform)Cloner.Create(componentType));
            return transform;
        }
        var c = (Component)Cloner.Create(componentType);
        c.m_go = this;
        m_comps.Add(c);
        c.Sync(Live);
        return c;
    }

    public T GetComponent<T>() { foreach (var c in m_comps) if (!c.m_destroyed && c is T t) return t; return default(T); }
    public Component GetComponent(Type type) { foreach (var c in m_comps) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c; return null; }
    public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
    public void GetComponents<T>(List<T> results) { results.Clear(); foreach (var c in m_comps) if (!c.m_destroyed && c is T t) results.Add(t); }
    public void GetComponents(Type type, List<Component> results) { results.Clear(); foreach (var c in m_comps) if (!c.m_destroyed && type.IsInstanceOfType(c)) results.Add(c); }
    public T GetComponentInChildren<T>(bool includeInactive = false) { var l = new List<T>(); Collect(l, includeInactive, true); return l.Count > 0 ? l[0] : default(T); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { var l = new List<T>(); Collect(l, includeInactive, false); return l.ToArray(); }
    public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); Collect(results, includeInactive, false); }
    void Collect<T>(List<T> l, bool inactive, bool first)
    {
        if (!inactive && !activeInHierarchy) return;
        foreach (var c in m_comps) if (!c.m_destroyed && c is T t) { l.Add(t); if (first) return; }
        foreach (var ch in transform.m_children.ToArray())
        {
            if (inactive || ch.gameObject.m_activeSelf) ch.gameObject.Collect(l, inactive, first);
            if (first && l.Count > 0) return;
        }
    }
    public T GetComponentInParent<T>()
    {
        for (var t = transform; t != null; t = t.m_parent)
            if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T c) return c;
        return default(T);
    }

    public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
    public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
    public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
    public void SendMessage(string methodName, object value, SendMessageOptions options)
    {
        bool any = false;
        if (activeInHierarchy && !m_destroyed)
            foreach (var c in m_comps.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed && Loop.Call(mb, methodName, value, true)) any = true;
        if (!any && options == SendMessageOptions.RequireReceiver)
            Debug.LogError("SendMessage " + methodName + " has no receiver!");
    }

    public static GameObject Find(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        bool abs = name[0] == '/';
        var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
        foreach (var go in s_all.ToArray())
        {
            if (go.m_destroyed || !go.InScene || go.name != parts[0] || !go.activeInHierarchy) continue;
            if (abs && go.transform.m_parent != null) continue;
            if (parts.Length == 1) return go;
            var t = go.transform.Find(parts[1]);
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        return null;
    }
}

public class Component : Object
{
    internal GameObject m_go;
    public GameObject gameObject => m_go;
    public Transform transform => m_go != null ? m_go.transform : null;
    internal override string GetName() => m_go != null ? m_go.name : m_name;
    internal override void SetName(string v) { if (m_go != null) m_go.name = v; else m_name = v; }
    internal virtual void Sync(bool live) { }

    public T GetComponent<T>() => m_go.GetComponent<T>();
    public Component GetComponent(Type type) => m_go.GetComponent(type);
    public T[] GetComponents<T>() => m_go.GetComponents<T>();
    public void GetComponents<T>(List<T> results) { m_go.GetComponents(results); }
    public void GetComponents(Type type, List<Component> results) { m_go.GetComponents(type, results); }
    public T GetComponentInChildren<T>(bool includeInactive = false) => m_go.GetComponentInChildren<T>(includeInactive);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_go.GetComponentsInChildren<T>(includeInactive);
    public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { m_go.GetComponentsInChildren(includeInactive, results); }
    public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();

    public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
    public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }
    public void SendMessage(string methodName, SendMessageOptions options) { m_go.SendMessage(methodName, options); }
    public void SendMessage(string methodName, object value, SendMessageOptions options) { m_go.SendMessage(methodName, value, options); }
}

public class Behaviour : Component
{
    internal bool m_enabled = true;
    public bool enabled
    {
        get { return m_enabled; }
        set { if (m_enabled == value) return; m_enabled = value; if (m_go != null && !m_destroyed) Sync(m_go.Live); }
    }
    public bool isActiveAndEnabled => m_enabled && m_go != null && m_go.activeInHierarchy;
}
