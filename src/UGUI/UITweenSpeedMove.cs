using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 匀速位置变化动画.
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/匀速位置变化")]
    [RequireComponent(typeof(RectTransform))]
    public class UITweenSpeedMove : UITweenerBase
    {
        // Start and end position values
        public Vector3 from;
        public Vector3 to;

        public float speedVal = 0f;
        /// <summary>
        /// Update multiplies delta by rate: 2 plays twice as fast and 0.5 plays at half speed.
        /// </summary>
        public float rate = 1f; //占用毫秒数比
        // Cached reference
        RectTransform mRectTransform;

        // Cached reference
        public RectTransform cachedTransform { get { if (mRectTransform == null) mRectTransform = GetComponent<RectTransform>(); return mRectTransform; } }

        // Current position
        public Vector3 value
        {
            get
            {
                return cachedTransform.anchoredPosition3D;
            }
            set
            {
                cachedTransform.anchoredPosition3D = value;
            }
        }

        private void Awake()
        {
            mRectTransform = GetComponent<RectTransform>();
            // The duration follows from the speed: 300 units at speedVal 600 gives 0.5 seconds.
            // Begin recomputes it from the actual start. A speed of 0 keeps the set duration.
            if (speedVal > 0f)
                duration = Vector3.Distance(to, from)/speedVal;
        }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

        protected override void Update()
        {
            // Only delta is scaled by rate; the time passed to Atom_Update is not.
            float delta = ignoreTimeScale ? TimeManager.unscaledDeltaTime : TimeManager.deltaTime;
            float time = ignoreTimeScale ? TimeManager.unscaledTime : TimeManager.time;
            Atom_Update(time, delta * rate);
        }

        /// <summary>
        /// Start the tweening operation.
        /// </summary>
        static public UITweenSpeedMove Begin(GameObject go, Vector3 pos,float speedVal)
        {
            // The component must exist before its current position can be read, so it starts with
            // a placeholder duration of 1 (0 would snap it to its old end and disable it) and gets
            // the real duration afterwards.
            UITweenSpeedMove comp = UITweenerBase.Begin<UITweenSpeedMove>(go, 1f);
            float duration = Vector3.Distance(pos, comp.value) / speedVal;
            comp.duration = duration;
            comp.from = comp.value;
            comp.to = pos;
            // When already at pos, the distance is 0, so the widget snaps there and the tweener is
            // disabled.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
