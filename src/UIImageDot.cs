/*
 * An image that forces its object active when created, then finds its child "Img"; ShowAndHide
 * toggles that child and does nothing if it was not found.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIImageDot : UIImage
{
    private const string ImgName = "Img";
    public Transform ChildImg;

    protected override void OnCreate()
    {
        base.OnCreate();
        gameObject.SetActive(true);
        ChildImg = transform.Find(ImgName);

        if (null == ChildImg)
            Debug.LogError("UIImageDot Havn't Img Name");

    }

    public void ShowAndHide(bool flag)
    { 
        if (null != ChildImg)
            ChildImg.gameObject.SetActive(flag);
    }

    public void BeginAnimation(float time, Vector3 fromPos, Vector3 toPos)
    { 
    
    }

}
