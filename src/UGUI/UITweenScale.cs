/*
 * Scales a RectTransform between two scale vectors and can keep chosen axes at their current
 * scale. OnUpdate blends from and to for each tween factor. The setter puts the live value back on
 * every ignored axis before assigning localScale. One Begin starts from the current scale, and the
 * other takes both ends and a motion curve.
 */
using UnityEngine;

namespace UGUI 
{
    [UnityEngine.AddComponentMenu("UI动画/缩放动画")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.RectTransform))]
    public class UITweenScale : UITweenerBase
    {
        /// <summary>
        /// The values are bit flags and can be combined, as in X | Z.
        /// </summary>
        [System.Flags]
        public enum EIgnore
        {
            None = 0,
            X = 1 << 0,
            Y = 1 << 1,
            Z = 1 << 2,
        }

        // Start and end values
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        public EIgnore ignore =  EIgnore.None;

        UnityEngine.RectTransform mRect;

        /// <summary>
        /// RequireComponent keeps a RectTransform on this object, because the lookup does not match
        /// a plain Transform.
        /// </summary>
        public Transform cachedTransform { get { if (mRect == null) mRect = GetComponent<RectTransform>(); return mRect; } }

        // Tween's current value
        public Vector3 value
        {
            get
            {
                return cachedTransform.localScale;
            }
            set
            {
                // The mask is applied on every write; with None, no axis is replaced.
                Vector3 scale = cachedTransform.localScale;
                // value is a copy of the struct, so replacing an axis here only keeps that axis at
                // its current scale.
                if ((ignore & EIgnore.X) > 0) value.x = scale.x;
                if ((ignore & EIgnore.Y) > 0) value.y = scale.y;
                if ((ignore & EIgnore.Z) > 0) value.z = scale.z;
                cachedTransform.localScale = value;
            }
        }

        /// <summary>
        /// The blend is not clamped; for example, from (1,1,1) to (2,2,1) at factor 0.5 gives
        /// (1.5,1.5,1).
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

        static public UITweenScale Begin(GameObject go, float duration, Vector3 scale)
        {
            UITweenScale comp = UITweenerBase.Begin<UITweenScale>(go, duration);
            // The start is the scale the object has when the tween begins.
            comp.from = comp.value;
            comp.to = scale;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
        /// <summary>
        /// 自定义运动曲线
        /// </summary>
        static public UITweenScale Begin(GameObject go, float duration, Vector3 fromScale,Vector3 toScale, AnimationCurve AnimationKey = null)
        {
            if (AnimationKey == null)
            {
                // Both ends have a slope of 1 along the line from (0,0) to (1,1), so the default
                // curve is a straight, even scale.
                AnimationKey = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
            }
            // The curve is passed to the base Begin overload.
            UITweenScale comp = UITweenerBase.Begin<UITweenScale>(go, duration, AnimationKey);
            comp.from = fromScale;
            comp.to = toScale;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
