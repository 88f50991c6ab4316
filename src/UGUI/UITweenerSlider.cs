/*
 * Animates a Slider's value between from and to. The Slider is found on this object or else in its
 * children and kept once found. OnUpdate writes the blend for each tween factor, and Begin starts
 * from the slider's current value.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// UGUI  slider填充动画制作
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/滑块填充动画")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.UI.Slider))]
    public class UITweenerSlider : UITweenerBase
    {
        public float from = 0f;

        public float to = 1f;

        protected UnityEngine.UI.Slider mSlider;

        public UnityEngine.UI.Slider cachedSlider
        {
            get
            {
                if (mSlider == null)
                {
                    mSlider = GetComponent<UnityEngine.UI.Slider>();
                    // Children are searched only when this object has no Slider.
                    if (mSlider == null)
                    {
                        mSlider = GetComponentInChildren<UnityEngine.UI.Slider>();
                    }
                }
                return mSlider;
            }
        }

        public float value
        {
            get
            {
                return cachedSlider.value;
            }
            set
            {
                // Assigning Slider.value goes through the slider's own setter, which clamps to its
                // min and max and raises onValueChanged on each change during the tween.
                cachedSlider.value = value;
            }
        }

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            // For example, from 0 to 1 at factor 0.5 gives 0.5, before the slider applies its own
            // clamping.
            value = from * (1f - factor) + to * factor;
        }
        static public UITweenerSlider Begin(GameObject go, float duration, float to)
        {
            UITweenerSlider comp = UITweenerBase.Begin<UITweenerSlider>(go, duration);
            // The start is the slider's current value when the tween begins.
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
