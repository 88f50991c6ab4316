/*
 * Wraps the Image on the same object, cached in OnCreate, which must run before the color, sprite
 * or size setters are used.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIImage : UIElement
{
    Image _image;
    Sprite sprite;

    public Image image
    {
        get { return _image; }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        _image = GetComponent<Image>();
    }

    public virtual void SetColor(Color color)
    {
        _image.color = color;
    }

    public virtual void SetSprit(Sprite sp)
    {
        // Sets overrideSprite, so the Image's own sprite stays assigned underneath.
        _image.overrideSprite = sp;
    }

    public virtual void ResetSize()
    {
        _image.SetNativeSize();
    }

}
