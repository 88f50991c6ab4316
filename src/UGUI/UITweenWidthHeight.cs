/*
 * Resizes a RectTransform by blending its sizeDelta between from and to. The RectTransform is
 * found on first use. OnUpdate writes the blend for each tween factor, and Begin starts from the
 * given widget's current size.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 宽高拉伸动画控件
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/宽高拉伸")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.RectTransform))]
    public class UITweenWidthHeight : UITweenerBase
    {
        // Start size value
        public Vector2 from = Vector2.zero;

        // End size value
        public Vector2 to = Vector2.zero;

        // Shortcut for 'value' property
        public Vector2 value
        {
            get
            {
                // sizeDelta equals width and height only when the anchors coincide; with stretched
                // anchors it is the amount added to the anchored area.
                return cachedRect.sizeDelta;
            }
            set
            {
                cachedRect.sizeDelta = value;
            }
        }

        // Cache and set the initial value
        UnityEngine.RectTransform mRectTransform;
        public UnityEngine.RectTransform cachedRect
        {
            get
            {
                if (mRectTransform == null)
                {
                    mRectTransform = GetComponent<UnityEngine.RectTransform>();
                }
                return mRectTransform;
            }
        }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            // For example, from (100,40) to (200,40) at factor 0.25 gives (125,40).
            value = from * (1f - factor) + to * factor;
        }

        static public UITweenWidthHeight Begin(UITweenWidthHeight widget, float duration, Vector2 size)
        {
            UITweenWidthHeight comp = UITweenerBase.Begin<UITweenWidthHeight>(widget.gameObject, duration);
            // The start is read from the widget passed in, which is also where Begin<T> is called.
            comp.from = widget.value;
            comp.to = size;

            // A zero or negative duration applies the target size at once and disables the
            // component.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
