/*
 * A button that finds its child named "Img" when created and lets callers show or hide that child;
 * ShowAndHide does nothing if the child was not found.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonDot2 : UIButton
{
    private const string ImgName = "Img";
    public Transform ChildImg;
    public Image ImgSpirte;

    protected override void OnCreate()
    {
        base.OnCreate();
        ChildImg = transform.Find(ImgName);

        if (null == ChildImg)
            Debug.LogError("UIImageDot Havn't Img Name");
    }

    protected override bool OnInit()
    {
        return base.OnInit();
    }

    public void ShowAndHide( bool flag )
    {
        if (null != ChildImg)
            ChildImg.gameObject.SetActive(flag);
    }
}
