using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// UGUI Tween Layout PreferredSize.
    /// 注意：tween过程中使用ui widget的size属性，此value仅对当前的动效无效，可以继续影响UI布局
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/布局建议尺寸动画")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.UI.LayoutElement))]
    public class UITweenLayoutPreferredSize : UITweenerBase
    {
        // Cached reference
        UnityEngine.UI.LayoutElement mLayout;

        // Start size
        public Vector2 from = Vector2.one;

        // End size
        public Vector2 to = Vector2.one;

        // Cached reference
        public UnityEngine.UI.LayoutElement cachedLayout { get { if (mLayout == null) mLayout = GetComponent<UnityEngine.UI.LayoutElement>(); return mLayout; } }

        // Rectangle size in pixels
        public Vector2 value
        {
            get
            {
                // LayoutElement uses -1 for an unset preferred size, so an unset element reads as
                // (-1, -1).
                return new Vector2(cachedLayout.preferredWidth, cachedLayout.preferredHeight);
            }
            set
            {
                cachedLayout.preferredWidth = value.x;
                cachedLayout.preferredHeight = value.y;
            }
        }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

        /// <summary>
        /// Start the tweening operation. Size is in pixels.
        /// </summary>
        static public UITweenLayoutPreferredSize Begin(GameObject go, float duration, Vector2 size)
        {
            UITweenLayoutPreferredSize comp = UITweenerBase.Begin<UITweenLayoutPreferredSize>(go, duration);
            // When starting from an unset size, the blend stays negative at first and the layout
            // ignores it. Going from -1 to 199, it reaches 0 only at factor 0.005.
            comp.from = comp.value;
            comp.to = size;

            // A zero or negative duration applies the size at once and disables the tweener.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
