// Stand-in of the Unity engine (not the real engine): UGUI graphics and controls (Graphic, Image, RawImage, Text, InputField, Slider); nothing is drawn, they hold their values.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        internal void SetSize(float w, float h)
        {
            RectTransform rt = rectTransform;
            if (rt == null) return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(w, h);
        }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        // Sizes the rect to the shown sprite's pixel rect; without a sprite the size is kept.
        public void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s != null) SetSize(s.rect.width, s.rect.height);
        }
    }

    public class RawImage : Graphic
    {
        [SerializeField] Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }

        public void SetNativeSize()
        {
            if (m_Texture != null) SetSize(m_Texture.width, m_Texture.height);
        }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = string.Empty;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
    }

    // Typing is not simulated: the host or a test sets `text`; the child label named "Text" shows it, as in Unity's default InputField.
    public class InputField : UIBehaviour
    {
        [SerializeField] string m_Text = string.Empty;
        [SerializeField] TouchScreenKeyboardType m_KeyboardType = TouchScreenKeyboardType.Default;
        [SerializeField] Text m_TextComponent;

        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? string.Empty;
                if (m_TextComponent == null)
                {
                    Transform t = transform.Find("Text");
                    if (t != null) m_TextComponent = t.GetComponent<Text>();
                }
                if (m_TextComponent != null) m_TextComponent.text = m_Text;
            }
        }

        public TouchScreenKeyboardType keyboardType { get { return m_KeyboardType; } set { m_KeyboardType = value; } }
    }

    public class Slider : UIBehaviour
    {
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }
        /// <summary>
        /// This stub only clamps the value into [minValue, maxValue]. Unity's Slider also rounds
        /// the value when wholeNumbers is set and raises onValueChanged when the value changes;
        /// this stub does neither.
        /// </summary>
        public virtual float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); } }
    }
}
