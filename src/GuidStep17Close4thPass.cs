/*
 * A tutorial step that shows the close button through GuidePanel.StartStep17. When the step
 * finishes, it resets role 3101 and makes the default role current again.
 */
using UnityEngine;

/// <summary>
/// 第4关引导
/// </summary>
public class GuidStep17Close4thPass : GuideBase
{
    UIButton closeBtn;

    public GuidStep17Close4thPass(UIButton closeBtn)
    {
        GroupID = 4;
        GuideID = 17;
        NextGuideID = 18;

		IsEndNut = true;

        this.closeBtn = closeBtn;
    }

    public override void Start()
    {
        base.Start();
        this.ShowPanel<GuidePanel>().StartStep17(closeBtn.gameObject);
    }

    //还原回之前的能力值和角色数据（超枪玩不了第7关都玩不了剩下的）
    private void ReInitSuperQiang()
    {
		RoleDataHandle roleHandle = DataCenter.Instance.RoleDataHandle;
        roleHandle.ReInitRole(3101);		//重置超枪
		// The default role becomes the selected role, so role 3101 is no longer current after the
		// reset.
		roleHandle.curRoleID = RoleDataHandle.DEFAULT_ROLE_ID;

		DataCenter.Instance.RoleDataHandle = roleHandle;
    }

    public override void Finished()
    {
        base.Finished();
        // Runs after base.Finished, so the role data is reset only once the step itself is done.
        ReInitSuperQiang();
    }
}
