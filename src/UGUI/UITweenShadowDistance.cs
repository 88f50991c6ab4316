/*
 * Animates a UI Shadow's effect distance between two offsets. The Shadow comes from
 * Tools.GetEffectShadow on this object and is kept once found. OnUpdate writes the blended offset
 * through value, and Begin starts from the current distance.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// UGUI Tween shadow distance.
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/阴影距离动画(UITweenShadowDistance)")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.UI.Shadow))]
    public class UITweenShadowDistance : UITweenerBase
    {
        // Start distance value
        public Vector2 from = Vector2.zero;

        // End distance value
        public Vector2 to = Vector2.zero;

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            // For example, from (0,0) to (2,-2) at factor 0.5 gives (1,-1).
            value = from * (1f - factor) + to * factor;
        }

        /// <summary>
        /// Shortcut for 'value' property
        /// </summary>
        public Vector2 value
        {
            get
            {
                return cachedShadow.effectDistance;
            }
            set
            {
                cachedShadow.effectDistance = value;
            }
        }

        // Cache and set the initial value
        protected UnityEngine.UI.Shadow mShadow;
        public UnityEngine.UI.Shadow cachedShadow
        {
            get
            {
                if (mShadow == null)
                {
                    // Only a non-null result is kept, so a null result brings another call on the
                    // next access.
                    mShadow = Tools.GetEffectShadow(gameObject, false);
                }
                return mShadow;
            }
        }

        static public UITweenShadowDistance Begin(GameObject go, float duration, Vector2 to)
        {
            UITweenShadowDistance comp = UITweenerBase.Begin<UITweenShadowDistance>(go, duration);
            // Begin<T> returns the component, and only then can the current distance be read as
            // the start.
            comp.from = comp.value;
            comp.to = to;

            // A zero or negative duration applies the end value at once and disables the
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
