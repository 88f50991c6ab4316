// Stand-in of the Unity engine (not the real engine): Object (identity, destroyed-equals-null, Instantiate, Destroy, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;
#pragma warning disable SYSLIB0050 // IsSerializable/IsNotSerialized: Unity's serialization rules

public class Object
{
    static int s_nextId;
    int m_id;
    internal bool m_destroyed;
    internal string m_name = "";

    public string name { get { return GetName(); } set { SetName(value); } }
    internal virtual string GetName() => m_name;
    internal virtual void SetName(string v) { m_name = v ?? ""; }
    public int GetInstanceID() => m_id != 0 ? m_id : (m_id = ++s_nextId);
    public override string ToString() => name + " (" + GetType().FullName + ")";

    internal static bool Alive(Object o) => (object)o != null && !o.m_destroyed;
    public static bool operator ==(Object a, Object b) => (object)a == (object)b || (!Alive(a) && !Alive(b));
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object exists) => Alive(exists);

    // Instantiate
    public static Object Instantiate(Object original) => Clone(original, null, false, null, null);
    public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null, null);
    public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, false, position, rotation);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, false, position, rotation);
    public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
    public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
    public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null, null); }
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, position, rotation); }
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, position, rotation); }

    static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
    {
        if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
        GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
        if (srcGo == null)
        {
            var copy = (Object)Cloner.Shallow(original);
            copy.m_name = original.name + "(Clone)";
            return copy;
        }
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        GameObject root = Cloner.Shells(srcGo, map);
        Cloner.Fill(map);
        root.m_name = srcGo.name + "(Clone)";
        Transform t = root.transform, st = srcGo.transform;
        if (parent != null) t.SetParentRaw(parent);
        if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
        else if (parent == null || worldStays) { t.position = st.position; t.rotation = st.rotation; }
        root.SyncTree();
        return original is GameObject ? root : (Object)map[original];
    }

    // Destroy
    public static void Destroy(Object obj) { Destroy(obj, 0f); }
    public static void Destroy(Object obj, float t)
    {
        if (!Loop.OnMainThread("Destroy") || !Alive(obj)) return;
        Loop.Pending.Add(new KeyValuePair<Object, double>(obj, Time.s_time + Math.Max(0f, t)));
    }
    public static void DestroyImmediate(Object obj) { if (Loop.OnMainThread("DestroyImmediate")) Loop.DestroyNow(obj); }
    /// <summary>
    /// This stub has an empty body, so nothing is kept through scene loads. Unity keeps the root
    /// GameObject and its hierarchy alive when a new scene is loaded.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) { }

    public static Object FindObjectOfType(Type type)
    {
        foreach (var go in GameObject.s_all.ToArray())
        {
            if (!go.InScene || !go.activeInHierarchy) continue;
            if (type.IsInstanceOfType(go)) return go;
            foreach (var c in go.m_comps) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
        }
        return null;
    }
    public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
}

// Deep copy of a hierarchy for Instantiate: shells first, then fields with references remapped.
static class Cloner
{
    internal static GameObject Shells(GameObject src, Dictionary<object, object> map)
    {
        var go = new GameObject(src.name);
        map[src] = go;
        go.m_activeSelf = src.m_activeSelf; go.layer = src.layer;
        foreach (var c in src.m_comps)
        {
            if (c.m_destroyed) continue;
            Component n;
            if (c is Transform tr)
            {
                if (tr is RectTransform) go.ReplaceTransform(new RectTransform());
                n = go.transform;
                ((Transform)n).CopyLocal(tr);
            }
            else { n = (Component)Create(c.GetType()); n.m_go = go; go.m_comps.Add(n); }
            n.m_name = c.m_name;
            map[c] = n;
        }
        foreach (Transform ch in src.transform.m_children.ToArray())
            Shells(ch.gameObject, map).transform.SetParentRaw(go.transform);
        return go;
    }

    internal static void Fill(Dictionary<object, object> map)
    {
        foreach (var kv in new List<KeyValuePair<object, object>>(map))
        {
            if (kv.Key is Behaviour b) ((Behaviour)kv.Value).m_enabled = b.m_enabled;
            if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map, typeof(Component));
        }
    }

    internal static object Create(Type t)
    {
        try { return Activator.CreateInstance(t, true); }
        catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
    }

    internal static object Shallow(Object o)
    {
        var n = Create(o.GetType());
        CopyFields(o, n, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), typeof(Object));
        return n;
    }

    static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
    static FieldInfo[] Fields(Type t, Type stop)
    {
        lock (s_fields)
        {
            if (s_fields.TryGetValue(t, out var fs)) return fs;
            var l = new List<FieldInfo>();
            // Every instance field not marked [NonSerialized] is copied, private ones included.
            // Unity's Instantiate copies only serialized fields (public or [SerializeField]) and
            // leaves other private fields as a new instance has them. Fields declared on Object,
            // Behaviour and MonoBehaviour themselves are skipped.
            for (var x = t; x != null && x != stop && x != typeof(Object) && x != typeof(Behaviour) && x != typeof(MonoBehaviour); x = x.BaseType)
                foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) if (!f.IsNotSerialized) l.Add(f);
            return s_fields[t] = l.ToArray();
        }
    }

    static void CopyFields(object from, object to, Dictionary<object, object> map, Type stop)
    {
        foreach (var f in Fields(from.GetType(), stop))
        {
            var v = f.GetValue(from);
            if (Convert(v, map, out var nv)) f.SetValue(to, nv);
        }
    }

    // Returns false when the field is left as the new object's constructor made it (non-serializable reference types, delegates).
    static bool Convert(object v, Dictionary<object, object> map, out object r)
    {
        r = v;
        if (v == null || v is string || v.GetType().IsValueType) return true;
        if (v is Object uo) { r = map.TryGetValue(uo, out var m) ? m : uo; return true; }
        if (v is Delegate) return false;
        // A plain object reached twice during one clone becomes one shared copy. Unity's
        // serializer, outside [SerializeReference], writes a separate copy for each field that
        // refers to it.
        if (map.TryGetValue(v, out var done)) { r = done; return true; }
        var t = v.GetType();
        if (v is Array a)
        {
            var na = (Array)a.Clone();
            map[v] = na;
            if (!t.GetElementType().IsValueType && a.Rank == 1)
                for (int i = 0; i < na.Length; i++) { if (Convert(a.GetValue(i), map, out var e)) na.SetValue(e, i); }
            r = na; return true;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var src = (IList)v; var nl = (IList)Activator.CreateInstance(t, src.Count);
            map[v] = nl;
            foreach (var e in src) nl.Add(Convert(e, map, out var ne) ? ne : e);
            r = nl; return true;
        }
        // Generic System collections other than List, such as a Dictionary, are rebuilt from the
        // source's entries without remapping them. Unity's serializer does not copy such
        // collections at all.
        if (t.Namespace != null && t.Namespace.StartsWith("System"))
        {
            if (!t.IsGenericType || !(v is IEnumerable)) return false;
            try { r = Activator.CreateInstance(t, v); map[v] = r; return true; } catch (Exception) { return false; }
        }
        if (t.IsSerializable)
        {
            var n = Create(t);
            map[v] = n;
            foreach (var f in Fields(t, null)) { if (Convert(f.GetValue(v), map, out var fv)) f.SetValue(n, fv); }
            r = n; return true;
        }
        return false;
    }
}
