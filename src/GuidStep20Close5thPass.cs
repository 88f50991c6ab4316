/*
 * Tutorial step 20 in group 5, leading to 21 and flagged IsEndNut. Like step 13, Start shows the
 * GuidePanel on the close button and Finished does only the base work.
 */
using UnityEngine;

public class GuidStep20Close5thPass : GuideBase
{
    private UIButton closeBtn;
    public GuidStep20Close5thPass(UIButton closeBtn)
    {
        GroupID = 5;
        GuideID = 20;
        NextGuideID = 21;
        IsEndNut = true;
        this.closeBtn = closeBtn;
    }

    public override void Start()
    {
        base.Start();



        this.ShowPanel<GuidePanel>().StartStep20(closeBtn.gameObject);

        
    }

    public override void Finished()
    {
        base.Finished();


    }
}
