/*
 * A button whose child named "Img" shows an icon while the Image on the button itself serves as
 * its background. OnCreate finds the child and both Images once, and Refresh later swaps the icon
 * and picks a background sprite from the mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonDot : UIButton
{
    private const string ImgName = "Img";
    public Transform ChildImg;
    public Image ImgSpirte;
    public Image BGSprite;



    public UIButtonDotMode ButtonMode { get; set; }

    protected override void OnCreate()
    {
        base.OnCreate();
        ChildImg = transform.Find(ImgName);
        BGSprite = GetComponent<Image>();
        if (null == ChildImg)
            Debug.LogError("UIImageDot Havn't Img Name");

        if (null != ChildImg)
            ImgSpirte = ChildImg.GetComponent(typeof(Image)) as Image;

        if (null == ImgSpirte)
            Debug.LogError("UIImageDot Havn't Image Component");

    }

    protected override bool OnInit()
    {
        return base.OnInit();
    }

    public override void PlayShowAnimation()
    {
        base.PlayShowAnimation();
    }

    public void Refresh(string str_path, UIButtonDotMode mode = UIButtonDotMode.Using)
    {
        ButtonMode = mode;
        Sprite sprite = ObjectLoader.GetSpriteBySpriteHolder(str_path);
        // The icon is replaced only when the child, its Image and the loaded sprite all exist, so
        // a failed load leaves the previous icon showing.
        if (null != ChildImg && null != ImgSpirte && sprite != null)
        {
            ImgSpirte.overrideSprite = sprite;
        }
        // Get mode selects the yellow background; every other mode, including the default Using,
        // selects the blue one.
        if (mode == UIButtonDotMode.Get)
        {
            BGSprite.overrideSprite= ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/btnBgYellow");
        }
        else
        {
            BGSprite.overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/btnBgBlue"); ;
        }
    }
}
