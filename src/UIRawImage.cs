/*
 * Wraps the RawImage on the same object, cached in OnCreate, so callers can set its color and
 * texture or resize it to the texture's native size; OnCreate must run first.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIRawImage : UIElement
{
    RawImage _rawImage;

    public RawImage rawImage
    {
        get { return _rawImage; }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        _rawImage = GetComponent<RawImage>();
    }

    public virtual void SetColor(Color color)
    {
        _rawImage.color = color;
    }

    public virtual void SetTexture(Texture texture)
    {
        _rawImage.texture = texture;
    }

    public virtual void ResetSize()
    {
        _rawImage.SetNativeSize();
    }

}
