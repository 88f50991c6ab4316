using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖品格子: the prop's icon on the child "Img" (from Image/DLCommon/{propId}) and its count on the child "Num".
/// </summary>
public class UIImageBoxDot : UIElement
{
    private Image mImg;
    private Text mNum;

    protected override void OnCreate()
    {
        base.OnCreate();
        mImg = transform.Find("Img").GetComponent<Image>();
        mNum = transform.Find("Num").GetComponent<Text>();
    }

    public void InitInfo(string num, string propId, int serverId)
    {
        mNum.text = num;
        mImg.overrideSprite = ObjectLoader.GetSpriteBySpriteHolder("Image/DLCommon/" + propId);
    }
}
