// Stand-in of the Unity engine (not the real engine): Transform and RectTransform (hierarchy, local and world space).
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform m_parent;
    internal readonly List<Transform> m_children = new List<Transform>();
    internal Vector3 m_pos, m_scale = Vector3.one;
    internal Quaternion m_rot = Quaternion.identity;

    internal virtual void CopyLocal(Transform o) { m_pos = o.m_pos; m_rot = o.m_rot; m_scale = o.m_scale; }

    public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
    public int childCount => m_children.Count;
    public Transform GetChild(int index) => m_children[index];
    public void SetSiblingIndex(int index)
    {
        if (m_parent == null) return;
        var l = m_parent.m_children; l.Remove(this);
        l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
    }
    public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
    internal bool IsChildOf(Transform parent) { for (var t = this; t != null; t = t.m_parent) if (t == parent) return true; return false; }

    public void SetParent(Transform parent) { SetParent(parent, true); }
    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (p != null && p.IsChildOf(this)) { Debug.LogError("SetParent: the new parent is a child of " + name); return; }
        Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
        SetParentRaw(p);
        if (worldPositionStays)
        {
            position = wp; rotation = wr;
            var ps = p != null ? p.lossyScale : Vector3.one;
            m_scale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
        }
        if (m_go != null) m_go.SyncTree();
    }
    internal void SetParentRaw(Transform p)
    {
        if (m_parent != null) m_parent.m_children.Remove(this);
        m_parent = p;
        if (p != null) p.m_children.Add(this);
    }
    static float Div(float a, float b) => b == 0f ? a : a / b;

    public Transform Find(string n)
    {
        var t = this;
        foreach (var part in n.Split('/'))
        {
            if (part.Length == 0) continue;
            Transform next = null;
            if (part == "..") next = t.m_parent;
            else foreach (var c in t.m_children) if (c.name == part) { next = c; break; }
            if (next == null) return null;
            t = next;
        }
        return t;
    }

    public Vector3 localPosition { get { return m_pos; } set { m_pos = value; } }
    public Quaternion localRotation { get { return m_rot; } set { m_rot = value; } }
    public Vector3 localScale { get { return m_scale; } set { m_scale = value; } }
    public Vector3 position
    {
        get { return m_parent == null ? m_pos : m_parent.TransformPoint(m_pos); }
        set { m_pos = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
    }
    public Quaternion rotation
    {
        get { return m_parent == null ? m_rot : m_parent.rotation * m_rot; }
        set { m_rot = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
    }
    public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
    /// <summary>
    /// Multiplies the parent chain's scales axis by axis and ignores rotation, so under a rotated
    /// parent with non-uniform scale the result differs from Unity, which derives lossyScale from
    /// the world matrix; the scale kept by SetParent inherits this.
    /// </summary>
    public Vector3 lossyScale => m_parent == null ? m_scale : Vector3.Scale(m_parent.lossyScale, m_scale);
    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 TransformPoint(Vector3 p)
    {
        var v = m_pos + m_rot * Vector3.Scale(m_scale, p);
        return m_parent == null ? v : m_parent.TransformPoint(v);
    }
    public Vector3 InverseTransformPoint(Vector3 p)
    {
        var v = Quaternion.Inverse(m_rot) * ((m_parent == null ? p : m_parent.InverseTransformPoint(p)) - m_pos);
        return new Vector3(Div(v.x, m_scale.x), Div(v.y, m_scale.y), Div(v.z, m_scale.z));
    }
    public Vector3 TransformVector(Vector3 v)
    {
        var r = m_rot * Vector3.Scale(m_scale, v);
        return m_parent == null ? r : m_parent.TransformVector(r);
    }
    public Vector3 TransformDirection(Vector3 d) => rotation * d;
    public void Translate(Vector3 translation) { position += TransformDirection(translation); }
    public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
}

public sealed class RectTransform : Transform
{
    internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f), m_sizeDelta = new Vector2(100f, 100f), m_pivot = new Vector2(0.5f, 0.5f);

    internal override void CopyLocal(Transform o)
    {
        base.CopyLocal(o);
        if (o is RectTransform r) { m_anchorMin = r.m_anchorMin; m_anchorMax = r.m_anchorMax; m_sizeDelta = r.m_sizeDelta; m_pivot = r.m_pivot; }
    }

    public Vector2 anchoredPosition { get { return new Vector2(m_pos.x, m_pos.y); } set { m_pos = new Vector3(value.x, value.y, m_pos.z); } }
    public Vector3 anchoredPosition3D { get { return m_pos; } set { m_pos = value; } }
    public Vector2 anchorMin { get { return m_anchorMin; } set { m_anchorMin = value; } }
    public Vector2 anchorMax { get { return m_anchorMax; } set { m_anchorMax = value; } }
    public Vector2 sizeDelta { get { return m_sizeDelta; } set { m_sizeDelta = value; } }
    public Vector2 pivot { get { return m_pivot; } set { m_pivot = value; } }
    public Vector2 offsetMin
    {
        get { return anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot); }
        set { var d = value - offsetMin; m_sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - m_pivot); }
    }
    public Vector2 offsetMax
    {
        get { return anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot); }
        set { var d = value - offsetMax; m_sizeDelta += d; anchoredPosition += Vector2.Scale(d, m_pivot); }
    }
    public Rect rect
    {
        get
        {
            var size = m_sizeDelta;
            if (m_parent is RectTransform p) size += Vector2.Scale(p.rect.size, m_anchorMax - m_anchorMin);
            return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
        }
    }
}
