// Stand-in of the Unity engine (not the real engine): AnimationCurve (cubic Hermite between keys, clamped outside) and Keyframe.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        float mTime, mValue, mInTangent, mOutTangent;

        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            mTime = time; mValue = value; mInTangent = inTangent; mOutTangent = outTangent;
        }

        public float time { get { return mTime; } set { mTime = value; } }
        public float value { get { return mValue; } set { mValue = value; } }
        public float inTangent { get { return mInTangent; } set { mInTangent = value; } }
        public float outTangent { get { return mOutTangent; } set { mOutTangent = value; } }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] mKeys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public AnimationCurve() : this(new Keyframe[0]) { }

        public Keyframe[] keys
        {
            get { return (Keyframe[])mKeys.Clone(); }
            set
            {
                mKeys = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(mKeys, (p, q) => p.time.CompareTo(q.time));
            }
        }
        public int length { get { return mKeys.Length; } }
        public Keyframe this[int index] { get { return mKeys[index]; } }

        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            var list = new List<Keyframe>(mKeys);
            if (list.Exists(k => k.time == key.time)) return -1;
            int i = 0;
            while (i < list.Count && list[i].time < key.time) i++;
            list.Insert(i, key);
            mKeys = list.ToArray();
            return i;
        }

        public float Evaluate(float time)
        {
            int n = mKeys.Length;
            if (n == 0) return 0f;
            // Outside the keys the curve always clamps here. Unity's curve can instead loop or
            // ping-pong through its preWrapMode and postWrapMode.
            if (n == 1 || time <= mKeys[0].time) return mKeys[0].value;
            if (time >= mKeys[n - 1].time) return mKeys[n - 1].value;
            int i = 0;
            while (time > mKeys[i + 1].time) i++;
            Keyframe a = mKeys[i], b = mKeys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
                 + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }
    }
}
