/*
 * Shows a panel that pauses game time while it is visible and resumes it when hidden; clicking
 * BackBtn hides it.
 */
using UnityEngine;
using System;

public class UnusePanel : UIBoxBase
{

    public UnusePanel()
    {

    }
    protected override void OnCreate()
    {
        base.OnCreate();
        GetElement<UIButton>("BackBtn").OnBindEventClick(ButtonClick);
    }

    protected override void OnShow()
    {
        base.OnShow();
        TimeManager.Instance.GamePause();
    }


    protected override void OnHide()
    {
        base.OnHide();
        TimeManager.Instance.GameResume();
    }


    void ButtonClick(GameObject go)
    {
        // Only BackBtn is bound to this handler, so the name check passes for its clicks.
        if (go.name.Equals("BackBtn"))
        {
            Hide();
        }
    }
}
