/*
 * Runs a tutorial step that unlocks role 3101 and then walks the player through pressing the
 * Switch button a set number of times, then the use-role button, then the begin button, with
 * GuidePanel highlighting each one. Each click handler hooks the next button's onClick and unhooks
 * its own, so the buttons must be pressed in that order. When needPressCnt is 0, Start skips the
 * switch presses and opens the use-role step at once.
 */
using UnityEngine;

/// <summary>
/// 角色操作引导
/// </summary>
public class GuidStep14StartCharacter : GuideBase
{
    UIButton Switch;
    UIButton UseRoleBtn;
    UIButton BeginBtn;

    /// <summary>
    /// Number of Switch presses counted since the step began. It is compared with needPressCnt in
    /// OnClickSwitch.
    /// </summary>
    int clickStep;
    int needPressCnt;   //需要引导点几次

    public GuidStep14StartCharacter(UIButton Switch, UIButton UseRoleBtn, UIButton BeginBtn, int needPressCnt)
    {
        GroupID = 4;
        GuideID = 14;
        NextGuideID = 15;

        clickStep = 0;

        this.Switch = Switch;
        this.needPressCnt = needPressCnt;
        this.UseRoleBtn = UseRoleBtn;
        this.BeginBtn = BeginBtn;
    }

    public override void Start()
    {
        base.Start();

        //解锁超枪
        RoleDataHandle roleHandle = DataCenter.Instance.RoleDataHandle;
        roleHandle.UnlockRole(3101);

        if(needPressCnt == 0)   //表示已经经历过切换角色的引导了，不需要重复引导
        {
            StartUseRole(UseRoleBtn.gameObject);
            return;
        }

        GuidePanel panel = ShowPanel<GuidePanel>();
        panel.StartStep14(Switch.gameObject);

        // Assigning with = replaces any handler already on Switch, so during this step the button
        // only advances the guide.
        EventTriggerListener.Get(Switch.gameObject).onClick = OnClickSwitch;
    }

    //开始切换操作
    private void OnClickSwitch(GameObject go)
    {
        clickStep++;
        // With needPressCnt 2, the first press makes clickStep 1 and nothing happens; the second
        // makes it 2 and the use-role step starts. This handler is never attached when
        // needPressCnt is 0, because Start returns first.
        if(clickStep >= needPressCnt)   //切换次数已到最后一步
        {
            EventTriggerListener.Get(go).onClick -= OnClickSwitch;

            // go is the Switch button here, so the panel can move its highlight from Switch to
            // UseRoleBtn. When Start calls this directly, go is UseRoleBtn itself.
            StartUseRole(go);
        }
    }

    private void StartUseRole(GameObject go)
    {
        GuidePanel panel = ShowPanel<GuidePanel>();
        panel.Step14Switched(go, UseRoleBtn.gameObject);

        EventTriggerListener.Get(UseRoleBtn.gameObject).onClick = OnClickUseRole;
    }

    //使用角色
    private void OnClickUseRole(GameObject go)
    {
        GuidePanel panel = GetPanel<GuidePanel>();
        panel.Step14UseRoleFinished(UseRoleBtn.gameObject, BeginBtn.gameObject);

        // The begin handler is set before the use-role handler is removed, so further taps on the
        // use-role button cannot replay this part of the step.
        EventTriggerListener.Get(BeginBtn.gameObject).onClick = OnClickStartGame;
        EventTriggerListener.Get(UseRoleBtn.gameObject).onClick -= OnClickUseRole;
    }

    private void OnClickStartGame(GameObject go)
    {
        EventTriggerListener.Get(BeginBtn.gameObject).onClick -= OnClickStartGame;

        GuidePanel panel = GetPanel<GuidePanel>();
        panel.Step14Finished(BeginBtn.gameObject);
    }

    public override void Finished()
    {
        base.Finished();
    }
}
