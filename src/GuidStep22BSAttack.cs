/*
 * Tutorial step 22 in group 1 works like step 21 but waits 3.5 seconds. Its timer, advanced in
 * OnUpdate, then highlights the attack button and pauses the game. Finished resumes play, hides
 * the panel and sends a GuideCheck message.
 */
using UnityEngine;

/// <summary>
/// 点击攻击
/// </summary>
public class GuidStep22BSAttack : GuideBase
{
    private UIButton AtkButton;
    public GuidStep22BSAttack(UIButton AtkButton)
    {

        this.GuideID = 22;

        this.GroupID = 1;

        // NextGuideID is 5, lower than this step's ID; Finished passes this value as the
        // GuideCheck message argument.
        NextGuideID = 5;

        this.AtkButton = AtkButton;
    }

    public override void Start()
    {
        base.Start();

        this.ShowPanel<GuidePanel>();

        mTimer = Timer.CreateTimer(3.5f, OnTimerFinish);
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
        if (mTimer != null)
        {
            mTimer.Update(deltaTime);
        }
    }

    void OnTimerFinish(ParamTable table)
    {
        this.ShowPanel<GuidePanel>().StartStep22(AtkButton.gameObject);
        TimeManager.Instance.GamePause();
    }

    public override void Finished()
    {
        base.Finished();

        TimeManager.Instance.GameResume();
        HidePanel<GuidePanel>();

        SingletonNoMono<MessageCenter>.Instance.Run<object>(BindingDataBase.ClassType.GuideCheck.ToString(), NextGuideID);
    }
}
