// Stand-in of the Unity engine (not the real engine): colliders and Physics.Raycast against BoxCollider world bounds; nothing is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal static readonly List<Collider> s_live = new List<Collider>();
        static Collider() { Player.ResetAll += () => s_live.Clear(); }

        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        // World-space axis-aligned bounds.
        public Bounds bounds { get { return WorldBounds(); } }
        internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }

        internal override void Sync(bool live)
        {
            if (live && !m_destroyed) { if (!s_live.Contains(this)) s_live.Add(this); }
            else s_live.Remove(this);
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        internal override Bounds WorldBounds()
        {
            Transform t = transform;
            Vector3 e = Vector3.Scale(m_Size, t.lossyScale) * 0.5f;
            Quaternion r = t.rotation;
            Vector3 a = r * new Vector3(e.x, 0, 0), b = r * new Vector3(0, e.y, 0), c = r * new Vector3(0, 0, e.z);
            var ext = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
            return new Bounds(t.TransformPoint(m_Center), ext * 2f);
        }
    }

    // Contacts are delivered by the host or a test through SendMessage("OnCollisionEnter", collision).
    public class Collision { }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public static class Physics
    {
        // Nearest hit of the ray with the world bounds of the active, enabled BoxColliders on a layer in
        // layerMask; a box that contains the origin is not hit (as in Unity).
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            if (direction.sqrMagnitude < 1e-12f) return false;
            var ray = new Ray(origin, direction);
            bool hit = false;
            foreach (var col in Collider.s_live.ToArray())
            {
                if (!(col is BoxCollider c) || !c || !c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (!c.bounds.IntersectRay(ray, out float d) || d < 0f || d > maxDistance || (hit && d >= hitInfo.distance)) continue;
                hit = true;
                hitInfo.m_Collider = c; hitInfo.distance = d; hitInfo.point = ray.GetPoint(d);
            }
            return hit;
        }
    }
}
