/*
 * A two-state toggle button that shows either its child "On" or its child "Off". OnCreate finds
 * both children, RefreshToggle stores the state and activates exactly one of them, and ToggleClick
 * flips the stored state through RefreshToggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButtonToggleDot : UIButton
{
    private const string ImgOnName = "On";
    private const string ImgOffName = "Off";
    private Transform ImgOnTf;
    private Transform ImgOffTf;

    private bool onEnableFlag;
    public bool OnEnableFlag
    {
        get { return onEnableFlag; }
        set { onEnableFlag = value; }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        ImgOnTf = transform.Find(ImgOnName);
        ImgOffTf = transform.Find(ImgOffName);


        if (null == ImgOnTf || null == ImgOffTf)
            Debug.LogError("UIButtonToggleDot Havn't ImgOn And ImgOff Name");
    }

    protected override bool OnInit()
    {
        return base.OnInit();
    }

    public bool RefreshToggle(bool flag)
    {
        onEnableFlag = flag;
        // The flag is stored even when a child is missing, so the state still flips and is
        // returned though nothing visible changes.
        if (null != ImgOnTf && null != ImgOffTf)
        {
            ImgOnTf.gameObject.SetActive(flag);
            ImgOffTf.gameObject.SetActive(!flag);
        }

        return onEnableFlag;
    }

    public bool ToggleClick()
    {
        bool flag = !onEnableFlag;
        return RefreshToggle(flag);
    }
}
