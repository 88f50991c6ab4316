// Stand-in of the Unity engine (not the real engine): Rect (x, y is the minimum corner).
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Rect : IEquatable<Rect>
    {
        float mX, mY, mWidth, mHeight;

        public Rect(float x, float y, float width, float height) { mX = x; mY = y; mWidth = width; mHeight = height; }
        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

        public static Rect zero { get { return new Rect(0f, 0f, 0f, 0f); } }

        public float x { get { return mX; } set { mX = value; } }
        public float y { get { return mY; } set { mY = value; } }
        public float width { get { return mWidth; } set { mWidth = value; } }
        public float height { get { return mHeight; } set { mHeight = value; } }
        public Vector2 position { get { return new Vector2(mX, mY); } set { mX = value.x; mY = value.y; } }
        public Vector2 size { get { return new Vector2(mWidth, mHeight); } set { mWidth = value.x; mHeight = value.y; } }
        public Vector2 center
        {
            get { return new Vector2(mX + mWidth / 2f, mY + mHeight / 2f); }
            set { mX = value.x - mWidth / 2f; mY = value.y - mHeight / 2f; }
        }
        public float xMin { get { return mX; } set { float max = xMax; mX = value; mWidth = max - mX; } }
        public float yMin { get { return mY; } set { float max = yMax; mY = value; mHeight = max - mY; } }
        public float xMax { get { return mX + mWidth; } set { mWidth = value - mX; } }
        public float yMax { get { return mY + mHeight; } set { mHeight = value - mY; } }
        public Vector2 min { get { return new Vector2(xMin, yMin); } set { xMin = value.x; yMin = value.y; } }
        public Vector2 max { get { return new Vector2(xMax, yMax); } set { xMax = value.x; yMax = value.y; } }

        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }
        public bool Contains(Vector3 point) { return Contains(new Vector2(point.x, point.y)); }
        public bool Overlaps(Rect other)
        {
            return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;
        }

        /// <summary>
        /// Built on float Equals, so two rects with NaN in the same field count as equal here;
        /// Unity's operator compares fields with == and calls them unequal.
        /// </summary>
        public static bool operator ==(Rect a, Rect b) { return a.Equals(b); }
        public static bool operator !=(Rect a, Rect b) { return !a.Equals(b); }
        public bool Equals(Rect o) { return mX.Equals(o.mX) && mY.Equals(o.mY) && mWidth.Equals(o.mWidth) && mHeight.Equals(o.mHeight); }
        public override bool Equals(object other) { return other is Rect r && Equals(r); }
        public override int GetHashCode() { return HashCode.Combine(mX, mY, mWidth, mHeight); }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", mX, mY, mWidth, mHeight);
        }
    }
}
