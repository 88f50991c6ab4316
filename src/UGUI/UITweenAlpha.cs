/*
 * Fades a UI object by blending an alpha between from and to and writing it into a CanvasGroup or,
 * failing that, into a Graphic's color. The target is found once, lazily, the first time value is
 * read or written. OnUpdate turns each tween factor into an alpha and pushes it through value, and
 * Begin starts a fade from the target's current alpha.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// UGUI Tween Alpha.
    /// 注意：tween过程中使用alpha常量，此value仅对当前的动效无效，计算过程中还是会叠加上此value的，所以尽量不要操作到alpha，复杂场景使用时候，统一GUIManager来操作
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/透明度动画(UITweenAlpha)")]
    public class UITweenAlpha : UITweenerBase
	{
		// Start alpha value
		public float from;

		// End alpha value
		public float to = 1f;

		// Shortcut for 'value' property
		public float value
		{
			get
			{
				// The lookup runs on the first read or write, whichever comes first.
				if (!mCached)
				{ Cache(); }

                // When both a CanvasGroup and a Graphic are present, the CanvasGroup wins.
                if (mCanvasGroup != null)
                {
                    return mCanvasGroup.alpha;
                }
				else
                if (mGraphic != null)
                {
                    return mGraphic.color.a;
                }
				// With no target found, reads report fully opaque.
				return 1f;
			}
			set
			{
				if (!mCached)
				{ Cache(); }

                // With no target found, the write is dropped without any error.
                if (mCanvasGroup != null)
                {
                    mCanvasGroup.alpha = value;
                }
				else
                if (mGraphic != null)
                {
                    // Color is a struct, so the copy is edited and assigned back; changing
                    // mGraphic.color.a directly would not compile.
                    Color c = mGraphic.color;
                    c.a = value;
                    mGraphic.color = c;
                }
			}
        }

        // Cache and set the initial value
		bool mCached = false;
        UnityEngine.CanvasGroup mCanvasGroup;
        UnityEngine.UI.Graphic mGraphic;
		void Cache()
		{
			// The flag is set before searching, so a failed search is not repeated and a component
			// added later is never picked up.
			mCached = true;
            mCanvasGroup = GetComponent<UnityEngine.CanvasGroup>();

            if (mCanvasGroup == null)
            {
                mGraphic = GetComponent<UnityEngine.UI.Graphic>();
            }

            // If the widget doesn't have a draw call, check children
            if (mCanvasGroup == null && mGraphic == null)
            {
                // Children are searched only when this object has neither component.
                mCanvasGroup = GetComponentInChildren<UnityEngine.CanvasGroup>();

                if (mCanvasGroup == null)
                {
                    mGraphic = GetComponentInChildren<UnityEngine.UI.Graphic>();
                }
            }
        }

		/// <summary>
		/// Tween the value.
		/// </summary>
		protected override void OnUpdate (float factor, bool isFinished)
		{
            // For example, from 0.2 to 1 at factor 0.5 gives 0.6.
            value = from * (1f-factor) + to * factor;
		}
		static public UITweenAlpha Begin (UITweenAlpha widget, float duration, float alpha)
		{
			UITweenAlpha comp = UITweenerBase.Begin<UITweenAlpha>(widget.gameObject, duration);
			// The start is read from the widget passed in, not from comp.
			comp.from = widget.value;
			comp.to = alpha;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
			return comp;
		}
	}
}
