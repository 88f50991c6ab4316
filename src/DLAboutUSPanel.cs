/*
 * Panel that binds its Close button and two text fields on creation, refills both texts from
 * SystemCaller each time it is shown, and hides itself on Close.
 */
using System;
using UnityEngine;
/// <summary>
/// 关于我们界面
/// </summary>
public class DLAboutUSPanel : UIBoxBase
{
    UIText AboutInfo;
    UIText StateMents;

    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIButton>("Close").OnBindEventClick(ButtonClick);
        AboutInfo = GetElement<UIText>("GameInfoList/AbouInfo");
        StateMents = GetElement<UIText>("GameInfoList/StateMents");
    }
    protected override void OnShow()
    {
        base.OnShow();
        ShowInfo();
    }
    public void ShowInfo()
    {                                                   
        AboutInfo.SetText(SingletonNoMono<SystemCaller>.Instance.AboutInfo());        
        StateMents.SetText(SingletonNoMono<SystemCaller>.Instance.StateMent_Function());
    }
    public void ButtonClick(GameObject go)
    {
        // The handler checks the clicked object's name, so it hides only for an element named
        // Close.
        if (go.name.Equals("Close"))
        {
            Hide();
        }
    }
}
