using UnityEngine;

/// <summary>
/// Boss逻辑基类: one behaviour of a MonsterBoss (enter, stand...), loaded from its config by id at Init, timed
/// from each activation; every frame it moves the boss (OnUpdatePosition) and at its end picks the next one.
/// </summary>
public class BossLogic : LogicBase
{
    //随机范围: the follow-on logics' probability ranges lie in [0, RANDOM_RANGE)
    protected const int RANDOM_RANGE = 100;

    protected EBossLogicType mLogicType;
    protected int mLogicId;
    protected float mDuration;
    protected float mResetTime;
    protected float mTimePass;
    protected float mResetTimePass;
    protected Vector3 mStartPos;
    protected MonsterBoss mBoss;

    public void SetBoss(MonsterBoss boss, int logicId)
    {
        mBoss = boss;
        mLogicId = logicId;
    }

    protected override void OnActive()
    {
        base.OnActive();
        mTimePass = 0f;
        mResetTimePass = 0f;
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);
        OnUpdatePosition(mBoss.pMovePos, deltaTime);
    }

    protected virtual void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
    }

    protected void PlayRun()
    {
        Play(EMonsterState.Run);
    }

    protected void PlayStand()
    {
        Play(EMonsterState.Stand);
    }

    private void Play(EMonsterState state)
    {
        Animation anim = mBoss.GetComponentInChildren<Animation>();
        if (null != anim)
        {
            anim.Play(state.ToString());
        }
    }
}
