// Stand-in of the DOTween asset (not the real DOTween): transform tweens driven by the stand-in player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// This stub has only these seven eases, and their values follow on from Linear = 1. DOTween's
    /// Ease also has sine, cubic, quart, quint, circ, elastic, back, bounce and flash kinds, so
    /// InQuad and the eases after it have other values there.
    /// </summary>
    public enum Ease { Linear = 1, InQuad, OutQuad, InOutQuad, InExpo, OutExpo, InOutExpo }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    /// <summary>
    /// This stub has no Manual member, unlike DOTween's UpdateType, which also has Manual for
    /// tweens advanced through DOTween.ManualUpdate.
    /// </summary>
    public enum UpdateType { Normal, Late, Fixed }

    public abstract class Tween
    {
        public object id;
        public object target;
        public TweenCallback onComplete;
        internal float delay, duration;
        internal double elapsed;
        internal Ease ease = Ease.OutQuad;
        internal UpdateType updateType = UpdateType.Normal;
        internal bool independentUpdate, started, active = true;

        public bool IsActive() { return active; }
        public void Kill(bool complete = false) { if (complete) Complete(); active = false; }
        public void Complete()
        {
            if (!active) return;
            if (target is UnityEngine.Object o && o == null) { active = false; return; }
            if (!started) { started = true; Startup(); }
            Apply(1f, 1f);
            active = false;
            if (onComplete != null) onComplete();
        }

        internal abstract void Startup();
        internal abstract void Apply(float eased, float raw);

        // Delay first, then eased progress; a tween whose target was destroyed is dropped silently.
        internal void Advance(float dt)
        {
            if (!active) return;
            if (target is UnityEngine.Object o && o == null) { active = false; return; }
            elapsed += dt;
            if (elapsed < delay) return;
            if (!started) { started = true; Startup(); }
            double t = duration <= 0f ? 1.0 : (elapsed - delay) / duration;
            if (t >= 1.0 - 1e-6) { Complete(); return; }
            Apply(Evaluate(ease, (float)t), (float)t);
        }

        internal static float Evaluate(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                default: return t * (2f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<float, float> apply;
        internal float lookAhead = -1f;
        internal bool isPath;
        internal Tweener(object target, float duration, Action startup, Action<float, float> apply)
        {
            this.target = target; this.duration = duration; this.startup = startup; this.apply = apply;
        }
        internal override void Startup() { if (startup != null) startup(); }
        internal override void Apply(float eased, float raw) { apply(eased, raw); }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenRunner runner;

        static DOTween() { Player.ResetAll += () => tweens.Clear(); }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || targetOrId == null) continue;
                if (!Equals(t.id, targetOrId) && !ReferenceEquals(t.target, targetOrId)) continue;
                t.Kill(complete);
                n++;
            }
            return n;
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
            tweens.Add(t);
            return t;
        }

        internal static void Tick(UpdateType type)
        {
            int count = tweens.Count;
            for (int i = 0; i < count && i < tweens.Count; i++)
            {
                Tween t = tweens[i];
                if (t.updateType == type) t.Advance(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    internal sealed class DOTweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Tick(UpdateType.Normal); }
        void LateUpdate() { DOTween.Tick(UpdateType.Late); }
        void FixedUpdate() { DOTween.Tick(UpdateType.Fixed); }
    }

    public static class ShortcutExtensions
    {
        static Tweener V3(Transform tr, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(new Tweener(tr, duration, () => from = get(), (e, r) => set(Vector3.LerpUnclamped(from, end, e))));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return V3(target, duration, () => target.localScale, v => target.localScale = v, endValue);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, duration, () => target.position, v => target.position = Snap(v, snapping), endValue);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, duration, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = Quaternion.identity, to = Quaternion.Euler(endValue);
            return DOTween.Add(new Tweener(target, duration, () => from = target.localRotation,
                (e, r) => target.localRotation = Quaternion.SlerpUnclamped(from, to, e)));
        }

        /// <summary>
        /// The randomness argument is ignored in this stub: each point is an independent random
        /// offset within strength. DOTween uses randomness as the angle by which each shake's
        /// direction may turn.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = Vector3.zero;
            Vector3[] pts = null;
            Tweener tw = new Tweener(target, duration, () =>
            {
                start = target.localPosition;
                int n = Math.Max(2, (int)(vibrato * duration) + 1);
                pts = new Vector3[n + 1];
                for (int i = 1; i < n; i++)
                    pts[i] = Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (fadeOut ? 1f - (float)i / n : 1f);
            }, null);
            tw.apply = (e, r) =>
            {
                float f = r * (pts.Length - 1);
                int i = Math.Min((int)f, pts.Length - 2);
                target.localPosition = Snap(start + Vector3.LerpUnclamped(pts[i], pts[i + 1], f - i), snapping);
            };
            tw.ease = Ease.Linear;
            return DOTween.Add(tw);
        }

        /// <summary>
        /// The gizmoColor argument is ignored in this stub, while DOTween uses it to draw the path
        /// in the editor's Scene view.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            PathCurve curve = null;
            Tweener tw = new Tweener(target, duration, null, null);
            tw.startup = () => curve = new PathCurve(target.position, path, pathType == PathType.CatmullRom, pathType == PathType.CatmullRom ? Math.Max(1, resolution) : 1);
            tw.isPath = true;
            tw.apply = (e, r) =>
            {
                Vector3 pos = curve.At(e);
                target.position = pos;
                if (tw.lookAhead < 0f || pathMode == PathMode.Ignore) return;
                float la = Math.Max(tw.lookAhead, 0.0001f);
                Vector3 dir = e + la <= 1f ? curve.At(e + la) - pos : pos - curve.At(1f - la);
                if (pathMode == PathMode.TopDown2D) dir.y = 0f;
                if (pathMode == PathMode.Sidescroller2D) dir.z = 0f;
                if (dir.sqrMagnitude > 1e-10f) target.rotation = Quaternion.LookRotation(dir);
            };
            return DOTween.Add(tw);
        }

        static Vector3 Snap(Vector3 v, bool snap)
        {
            return snap ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }
    }

    // A path through the start position and every waypoint, walked at constant speed (arc-length table).
    internal sealed class PathCurve
    {
        readonly Vector3[] wps;
        readonly bool catmull;
        readonly int res;
        readonly float[] cum;

        internal PathCurve(Vector3 start, Vector3[] path, bool catmull, int res)
        {
            wps = new Vector3[(path == null ? 0 : path.Length) + 1];
            wps[0] = start;
            if (path != null) Array.Copy(path, 0, wps, 1, path.Length);
            this.catmull = catmull; this.res = res;
            cum = new float[Math.Max(1, (wps.Length - 1) * res + 1)];
            Vector3 prev = wps[0];
            for (int k = 1; k < cum.Length; k++)
            {
                Vector3 p = Segment((k - 1) / res, (float)((k - 1) % res + 1) / res);
                cum[k] = cum[k - 1] + (p - prev).magnitude;
                prev = p;
            }
        }

        Vector3 Segment(int i, float u)
        {
            Vector3 p1 = wps[i], p2 = wps[i + 1];
            if (!catmull) return Vector3.LerpUnclamped(p1, p2, u);
            Vector3 p0 = i > 0 ? wps[i - 1] : p1, p3 = i + 2 < wps.Length ? wps[i + 2] : p2;
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
        }

        internal Vector3 At(float p)
        {
            if (wps.Length < 2) return wps[0];
            float total = cum[cum.Length - 1];
            if (p >= 1f || total <= 0f) return wps[wps.Length - 1];
            if (p <= 0f) return wps[0];
            float d = p * total;
            int k = Array.BinarySearch(cum, d);
            if (k < 0) k = ~k - 1;
            k = Math.Min(k, cum.Length - 2);
            float len = cum[k + 1] - cum[k];
            float frac = len > 0f ? (d - cum[k]) / len : 0f;
            return Segment(k / res, (k % res + frac) / res);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween
        {
            t.updateType = updateType; t.independentUpdate = isIndependentUpdate; return t;
        }
        public static Tweener SetLookAt(this Tweener t, float lookAhead)
        {
            if (t.isPath) t.lookAhead = lookAhead;
            return t;
        }
    }
}
