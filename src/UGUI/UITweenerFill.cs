/*
 * Animates an Image's fill amount between from and to. The Image is found on this object or else
 * in its children and kept once found. OnUpdate writes the blend for each tween factor, and Begin
 * starts from the current fill.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// UGUI Tween Fill.
    /// 注意：tween过程中使用image fillMount属性，此value仅对当前的动效无效
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/填充变化")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.UI.Image))]
	public class UITweenerFill : UITweenerBase
	{
		// Start fill amount
		[UnityEngine.Range(0,1f)]
		public float from = 0f;

		// End fill amount
		[UnityEngine.Range(0,1f)]
		public float to = 1f;

        protected UnityEngine.UI.Image mImage;
        public UnityEngine.UI.Image cachedImage
        {
            get
            {
                if (mImage == null)
                {
                    mImage = GetComponent<UnityEngine.UI.Image>();
                    // Children are searched only when this object has no Image.
                    if (mImage == null)
                    {
                        mImage = GetComponentInChildren<UnityEngine.UI.Image>();
                    }
                }
                return mImage;
            }
        }

		public float value
		{
			get
			{
                return cachedImage.fillAmount;
			}
			set
			{
                cachedImage.fillAmount = value;
			}
		}

		/// <summary>
		/// Tween the value.
		/// </summary>
		protected override void OnUpdate (float factor, bool isFinished)
		{
			// For example, from 0 to 1 at factor 0.3 gives a fill of 0.3.
			value = from * (1f-factor) + to * factor;
		}
		static public UITweenerFill Begin (GameObject go, float duration, float to)
		{
			UITweenerFill comp = UITweenerBase.Begin<UITweenerFill>(go, duration);
			// The start is the fill the Image shows when the tween begins.
			comp.from = comp.value;
			comp.to = to;

            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
			return comp;
		}
	}
}
