/*
 * Tutorial step 16 in group 4, leading to 17. Before showing the GuidePanel on the start button,
 * Start sets DataCenter's current pass to 4 and its current role ID to 3101.
 */
using UnityEngine;

public class GuidStep16Start4thPass : GuideBase
{
    private UIButton startBtn;
    public GuidStep16Start4thPass(UIButton startBtn)
    {
        this.GroupID = 4;
        this.GuideID = 16;
        this.NextGuideID = 17;
        this.startBtn = startBtn;
    }
    public override void Start()
    {
        base.Start();
        DataCenter.Instance.PassData.curGamePass = 4;
        DataCenter.Instance.RoleDataHandle.curRoleID = 3101;
        var panel = this.ShowPanel<GuidePanel>();
        panel.StartStep16(startBtn.gameObject);
    }




    public override void Finished()
    {
        base.Finished();


    }
}
