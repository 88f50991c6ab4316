using UnityEngine;
using UnityEngine.UI;
using System;

namespace UGUI
{
    /// <summary>
    /// 计数动画
    /// </summary>
    [UnityEngine.AddComponentMenu("UI动画/Text控件数字动画(UITweenNumberCounter)")]
    [UnityEngine.RequireComponent(typeof(UnityEngine.RectTransform))]
    public class UITweenNumberCounter : UITweenerBase
    {
        /// <summary>
        /// Переменные для твинования
        /// </summary>
        public uint from;
        public uint to;
        public bool playSound;

        private Text mText;
        /// <summary>
        /// Текущий вывод TextField.
        /// </summary>
        public Text cachedText
        {
            get
            {
                if (mText == null)
                {
                    mText = GetComponent<Text>();
                }
                return mText;
            }
        }

        /// <summary>
        /// Float или Integer переменная для твинования.
        /// </summary>
        public uint value
        {
            get
            {
                // The value is parsed from the label on each read, so Begin counts from whatever
                // number the text currently shows.
                return TextToUInt();
            }
            set
            {
                SetUIntToText(value);
            }
        }

        uint TextToUInt()
        {
            try
            {
                // Text that is not an unsigned integer, such as "-5" or an empty string, throws;
                // the error is logged and 0 is returned.
                return Convert.ToUInt32(cachedText.text);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            return 0;
        }

        void SetUIntToText(uint val)
        {
            try
            {
                cachedText.text = Convert.ToString(val);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                // On failure the label is blanked rather than left showing an old number.
                if (cachedText != null)
                {
                    cachedText.text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Метод линейной интерполяции от from до to, где progress = 0..1.
        /// </summary>
        internal static uint InterpolateUInt32(uint from, uint to, float progress)
        {
            // Exact ends return the stored values unchanged, without passing through double.
            if (progress == 0f) return from;
            if (progress == 1f) return to;
            
            try
            {
                double delta = (double)to - (double)from;
                delta *= progress;
                // Convert.ToUInt32 rounds to the nearest value: 10 to 20 at 0.33 shows 13.
                double result = from + delta;
                // A curve that dips below 0 can push the result under zero, and the label then
                // shows 0.
                if (result >= 0)
                {
                    return Convert.ToUInt32(result);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // A result above uint.MaxValue makes Convert throw; the error is logged and to is
                // shown.
                Logger.Error(ex.Message);
            }
            return to;
        }

        /// <summary>
        /// Метод действия при обновлении анимации, от from до to в процессе твина.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = InterpolateUInt32(from, to, factor);
        }

        /// <summary>
        /// Metod twina - изменение TextField , от указанного значения, до параметра. <param name="to">Назначение значения,</param>.
        /// </summary>
        static public UITweenNumberCounter Begin(GameObject go, float duration, uint to)
        {
            UITweenNumberCounter comp = UITweenerBase.Begin<UITweenNumberCounter>(go, duration);
            // Counting starts from the number currently in the label.
            comp.from = comp.value;
            comp.to = to;

            // A zero or negative duration shows the target number at once and disables the
            // tweener.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
}
