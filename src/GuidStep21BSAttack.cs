/*
 * Tutorial step 21 in group 1, leading to 22. Start shows the GuidePanel with no target and
 * creates a 3-second timer, which OnUpdate advances by each frame's deltaTime. When the timer
 * fires, the attack button is highlighted and the game pauses. Finished resumes play and hides the
 * panel.
 */
using UnityEngine;

/// <summary>
/// 点击攻击
/// </summary>
public class GuidStep21BSAttack : GuideBase
{
    private UIButton AtkButton;
    public GuidStep21BSAttack(UIButton AtkButton)
    {

        this.GuideID = 21;

        this.GroupID = 1;

        NextGuideID = 22;

        this.AtkButton = AtkButton;
    }

    public override void Start()
    {
        base.Start();

        this.ShowPanel<GuidePanel>();

        mTimer = Timer.CreateTimer(3f, OnTimerFinish);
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
        this.ShowPanel<GuidePanel>().StartStep21(AtkButton.gameObject);
        // The game stays paused until Finished calls GameResume.
        TimeManager.Instance.GamePause();
    }

    public override void Finished()
    {
        base.Finished();

        TimeManager.Instance.GameResume();
        HidePanel<GuidePanel>();
    }
}
