/*
 * Subclasses change the monster's state through the Play helpers. Each helper records the state
 * and starts the Animation clip of that name.
 */
using UnityEngine;

//=====================================
//3D小怪逻辑基类: plays the monster's animation of each state
//=====================================
public class ML_3DMonsterLogic : ObstacleLogic
{
    protected EMonsterState mCurrentState;
    protected RaycastHit mHit;
    //攻击距离
    protected float mAtkDistance = 3f;
    protected Animation mAnimation;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        // This is the first Animation among the obstacle's children. When there is none, the
        // helpers still record the state but play nothing.
        mAnimation = mAttachObstacle.GetComponentInChildren<Animation>();
        // Armed: a 3D monster attacks the runner once per use.
        mStabState = EStabState.Attack;
    }

    protected void PlayStand()
    {
        Play(EMonsterState.Stand, "Stand");
    }

    protected void PlayAttack()
    {
        Play(EMonsterState.Attack, "Attack");
    }

    protected void PlayHitDown()
    {
        // A hit keeps the state as it was and only changes the clip.
        Play(mCurrentState, "HitDown");
    }

    protected void PlayDead()
    {
        Play(EMonsterState.Dead, "Dead");
    }

    private void Play(EMonsterState state, string clip)
    {
        mCurrentState = state;
        if (null != mAnimation)
        {
            mAnimation.Play(clip);
        }
    }
}
