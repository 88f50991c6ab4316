/*
 * Tweens a UI Graphic's color by blending between from and to and writing the result through
 * value. The Graphic is found on this object or else in its children and kept once found. Two
 * Begin overloads either start from the current color or take both ends explicitly.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// UGUI Tween Color.
    /// 注意：tween过程中使用color属性，此value仅对当前的动效无效
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/颜色变化")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.UI.Graphic))]
	public class UITweenColor : UITweenerBase
    {
		// Start color
		public Color from = Color.white;

		// End color
		public Color to = Color.white;

        protected UnityEngine.UI.Graphic mImage;
        public UnityEngine.UI.Graphic cachedImage
        {
            get
            {
                // A null or destroyed reference triggers a new search on the next access.
                if (mImage == null)
                {
                    mImage = this.GetComponent<UnityEngine.UI.Graphic>();
                    if (mImage == null)
                    {
                        mImage = GetComponentInChildren<UnityEngine.UI.Graphic>();
                    }
                }
                return mImage;
            }
        }

		public Color value
		{
			get
			{
				return cachedImage.color;
			}
			set
			{
				cachedImage.color = value;
			}
		}

		/// <summary>
		/// Tween the value.
		/// </summary>
		protected override void OnUpdate (float factor, bool isFinished)
		{
            // Color.Lerp clamps the factor to 0..1, so an overshooting curve cannot push the color
            // past from or to; white to black at 0.25 gives (0.75, 0.75, 0.75, 1).
            value = Color.Lerp(from, to, factor);
		}
		static public UITweenColor Begin (GameObject go, float duration, Color color)
		{
			UITweenColor comp = UITweenerBase.Begin<UITweenColor>(go, duration);
			// This overload starts from whatever color the Graphic shows now.
			comp.from = comp.value;
			comp.to = color;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
			return comp;
		}
        static public UITweenColor Begin(GameObject go, float duration, Color FromColor, Color ToColor)
        {
            UITweenColor comp = UITweenerBase.Begin<UITweenColor>(go, duration);
            // This overload ignores the current color and uses both given ends.
            comp.from = FromColor;
            comp.to = ToColor;
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }

        /// <summary>
        /// Records the Graphic's present color as the start, or in the next method as the end.
        /// </summary>
        public override void SetStartToCurrentValue() { from = value; }
        public override void SetEndToCurrentValue() { to = value; }
    }
}
