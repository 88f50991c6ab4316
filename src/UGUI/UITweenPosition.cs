/*
 * Moves a RectTransform between two positions, in either anchored space or local space, and can
 * keep chosen axes fixed. OnUpdate blends from and to for each tween factor and writes the result
 * through value. The setter first puts the current coordinate back on every ignored axis, then
 * assigns the position. The three Begin overloads differ in how the start is chosen, whether a
 * motion curve is passed on, and which space is used.
 */
using UnityEngine;


namespace UGUI
{
    [UnityEngine.AddComponentMenu("UI动画/位置变化")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.RectTransform))]
    public class UITweenPosition : UITweenerBase
    {
        /// <summary>
        /// The values are bit flags and can be combined; X | Y is 3 and freezes both of those axes.
        /// </summary>
        [System.Flags]
        public enum EIgnore
        {
            None = 0,
            X = 1 << 0,
            Y = 1 << 1,
            Z = 1 << 2,
        }

        // Start and end position values
        public UnityEngine.Vector3 from;
        public UnityEngine.Vector3 to;

        /// <summary>
        /// 动画忽略的轴
        /// </summary>
        public EIgnore ignore = EIgnore.None;

        /// <summary>
        /// 是否使用localPosition
        /// </summary>
        public bool localPositionSpace = false;

        // Cached reference
        UnityEngine.RectTransform mRectTransform;

        // Cached reference
        public UnityEngine.RectTransform cachedTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<UnityEngine.RectTransform>(); return mRectTransform; } }

        // Current position
        public UnityEngine.Vector3 value
        {
            get
            {
                // localPositionSpace selects localPosition over anchoredPosition3D, and the setter
                // makes the same choice, so reads and writes always use one space.
                if (localPositionSpace)
                {
                    return cachedTransform.localPosition;
                }

                return cachedTransform.anchoredPosition3D;
            }
            set
            {
                if (localPositionSpace)
                {
                    // value is a copy of the struct, so overwriting its ignored axes with the
                    // current ones keeps those axes where they are.
                    if (ignore != EIgnore.None)
                    {
                        Vector3 pos = cachedTransform.localPosition;
                        // A nonzero result of the mask means the axis is ignored.
                        if ((ignore & EIgnore.X) > 0) value.x = pos.x;
                        if ((ignore & EIgnore.Y) > 0) value.y = pos.y;
                        if ((ignore & EIgnore.Z) > 0) value.z = pos.z;
                    }
                    cachedTransform.localPosition = value;
                }
                else
                {
                    if (ignore != EIgnore.None)
                    {
                        Vector3 pos = cachedTransform.anchoredPosition3D;
                        // This branch does the same masking in anchored space.
                        if ((ignore & EIgnore.X) > 0) value.x = pos.x;
                        if ((ignore & EIgnore.Y) > 0) value.y = pos.y;
                        if ((ignore & EIgnore.Z) > 0) value.z = pos.z;
                    }
                    cachedTransform.anchoredPosition3D = value;
                }
            }
        }

		private void Awake()
		{
			// The getter fills the cache too, so Awake only makes the lookup happen earlier.
			mRectTransform = GetComponent<UnityEngine.RectTransform>();
		}

        /// <summary>
        /// Tween the value.
        /// </summary>
		protected override void OnUpdate (float factor, bool isFinished)
		{
            // The blend is not clamped; for example, from (0,0,0) to (100,50,0) at factor 0.5
            // gives (50,25,0), and a factor of 1.2 goes past the end.
            value = from * (1f-factor) + to * factor;
        }

        /// <summary>
        /// Start the tweening operation.
        /// </summary>
        static public UITweenPosition Begin(GameObject go, float duration, UnityEngine.Vector3 pos)
        {
            UITweenPosition comp = UITweenerBase.Begin<UITweenPosition>(go, duration);
            // The start is read in whichever space the component is already set to use.
            comp.from = comp.value;
            comp.to = pos;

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
        static public UITweenPosition Begin(GameObject go, float duration, UnityEngine.Vector3 fromPos, UnityEngine.Vector3 toPos, AnimationCurve AnimationKey = null)
        {
            if (AnimationKey == null)
            {
                // Both ends have a slope of 1 along the line from (0,0) to (1,1), so the default
                // curve is a straight, even motion.
                AnimationKey = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
            }
            // The curve is passed to the base Begin overload.
            UITweenPosition comp = UITweenerBase.Begin<UITweenPosition>(go, duration, AnimationKey);
            comp.from = fromPos;
            comp.to = toPos;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
        /// <summary>
        /// Start the tweening operation.
        /// </summary>
        static public UITweenPosition Begin(GameObject go, float duration, UnityEngine.Vector3 pos, bool localPositionSpace)
        {
            UITweenPosition comp = UITweenerBase.Begin<UITweenPosition>(go, duration);
            // This must be set before from is read, or the start would come from the other
            // coordinate space.
            comp.localPositionSpace = localPositionSpace;
            comp.from = comp.value;
            comp.to = pos;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
