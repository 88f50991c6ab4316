/*
 * Drives a 3D monster: it stands on init, plays hit-down on injury and the death animation on
 * death, and attacks when its stab state is Attack and something on layer 12 lies to the left
 * within attack distance.
 */
using UnityEngine;
using DG.Tweening;

public class ML_3DNoob : ML_3DMonsterLogic
{
    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        PlayStand();
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);

        // 1 << 12 is a layer mask that selects only layer 12, and the ray starts at the attached
        // obstacle's position.
        if (mCurrentState != EMonsterState.Attack
            && mStabState == ObstacleLogic.EStabState.Attack
            && Physics.Raycast(mAttachObstacle.transform.position, Vector3.left, out mHit, mAtkDistance, 1 << 12))
        {
            // 攻击
            PlayAttack();
            // Moving the stab state to End stops this attack from firing again on later updates.
            mStabState = ObstacleLogic.EStabState.End;
        }
    }
    
    protected override void OnInjury(int hpDecrease)
    {
        base.OnInjury(hpDecrease);
        PlayHitDown();
    }
    protected override void OnDead()
    {
        base.OnDead();
        PlayDead();
    }
    
    Tweener mInjuryTweener;
    void StandShow()
    {
        PlayStand();
        mInjuryTweener = null;
    }
}
