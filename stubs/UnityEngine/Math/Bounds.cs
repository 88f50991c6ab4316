// Stand-in of the Unity engine (not the real engine): Bounds (axis-aligned box) and Ray.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds : IEquatable<Bounds>
    {
        Vector3 mCenter, mExtents;

        public Bounds(Vector3 center, Vector3 size) { mCenter = center; mExtents = size * 0.5f; }

        public Vector3 center { get { return mCenter; } set { mCenter = value; } }
        public Vector3 size { get { return mExtents * 2f; } set { mExtents = value * 0.5f; } }
        public Vector3 extents { get { return mExtents; } set { mExtents = value; } }
        public Vector3 min { get { return mCenter - mExtents; } set { SetMinMax(value, max); } }
        public Vector3 max { get { return mCenter + mExtents; } set { SetMinMax(min, value); } }

        public void SetMinMax(Vector3 min, Vector3 max) { mExtents = (max - min) * 0.5f; mCenter = min + mExtents; }
        public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }
        public void Encapsulate(Bounds bounds) { Encapsulate(bounds.min); Encapsulate(bounds.max); }
        public void Expand(float amount) { mExtents += new Vector3(amount, amount, amount) * 0.5f; }

        public bool Contains(Vector3 point)
        {
            Vector3 lo = min, hi = max;
            return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
        }
        public bool Intersects(Bounds b)
        {
            Vector3 lo = min, hi = max, blo = b.min, bhi = b.max;
            return lo.x <= bhi.x && hi.x >= blo.x && lo.y <= bhi.y && hi.y >= blo.y && lo.z <= bhi.z && hi.z >= blo.z;
        }

        public bool IntersectRay(Ray ray) { float d; return IntersectRay(ray, out d); }
        // Slab test; distance is where the ray enters the box along its direction (negative when the origin is inside).
        public bool IntersectRay(Ray ray, out float distance)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            Vector3 lo = min, hi = max, o = ray.origin, d = ray.direction;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tmin) tmin = t1;
                if (t2 < tmax) tmax = t2;
            }
            if (tmin > tmax || tmax < 0f) { distance = 0f; return false; }
            distance = tmin;
            return true;
        }

        public static bool operator ==(Bounds a, Bounds b) { return a.mCenter == b.mCenter && a.mExtents == b.mExtents; }
        public static bool operator !=(Bounds a, Bounds b) { return !(a == b); }
        public bool Equals(Bounds other) { return mCenter.Equals(other.mCenter) && mExtents.Equals(other.mExtents); }
        public override bool Equals(object other) { return other is Bounds b && Equals(b); }
        public override int GetHashCode() { return HashCode.Combine(mCenter, mExtents); }
        public override string ToString() { return "Center: " + mCenter + ", Extents: " + mExtents; }
    }

    public struct Ray
    {
        Vector3 mOrigin, mDirection;

        public Ray(Vector3 origin, Vector3 direction) { mOrigin = origin; mDirection = direction.normalized; }

        public Vector3 origin { get { return mOrigin; } set { mOrigin = value; } }
        public Vector3 direction { get { return mDirection; } set { mDirection = value.normalized; } }
        public Vector3 GetPoint(float distance) { return mOrigin + mDirection * distance; }
        public override string ToString() { return "Origin: " + mOrigin + ", Dir: " + mDirection; }
    }
}
