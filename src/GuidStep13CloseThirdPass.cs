/*
 * Tutorial step 13 in group 3, leading to 14 and flagged IsEndNut. Start shows the GuidePanel on
 * the close button, and Finished runs only the base logic.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GuidStep13CloseThirdPass : GuideBase
{
    private UIButton closeBtn;
    public GuidStep13CloseThirdPass(UIButton closeBtn)
    {
        GroupID   = 3;
        GuideID   = 13;
        NextGuideID = 14;
        IsEndNut = true;
        this.closeBtn = closeBtn;
    }

    public override void Start()
    {
        base.Start();



        this.ShowPanel<GuidePanel>().StartStep13(closeBtn.gameObject);


    }

    public override void Finished()
    {
        base.Finished();


    }
}
