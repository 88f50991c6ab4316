/*
 * Rolling-stone trap logic on top of the shared trap flow. A first Role contact hides the
 * "Collider" child, switches to Attack and starts the delayed follow timer. When the timer ends,
 * StartAnim plays the default Animation clip and triggers the stone. A Role contact during Attack
 * plays the stone's hit effect and ends the trap. Death recycles the obstacle one frame later, and
 * recycling restores the collider and the None state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

//=====================================
//巨石障碍物的逻辑脚本
//=====================================
public class ML_RollStoneObs : ML_TrapStabObsLogic
{
    protected Animation mAnimation;
    protected RollStoneObs mRollStone;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mAnimation = mAttachObstacle.transform.GetComponentInChildren<Animation>();
        mRollStone = mAttachObstacle.transform.GetComponentInChildren<RollStoneObs>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");
    }

    protected override void StartAnim(ParamTable data)
    {
        base.StartAnim(data);
        if (null != mAnimation)
        {
            // Animation.Play with no clip name plays the component's default clip.
            mAnimation.Play();
        }
        if(null != mRollStone)
        {
            mRollStone.TriggerDown();
        }
    }

    protected override void NotifyTriggerEnter(GameObject thisGameObject, Collider collider)
    {
        base.NotifyTriggerEnter(thisGameObject, collider);
        Role role = collider.gameObject.GetComponentInParent<Role>();
        if (null != role)
        {
            switch (mStabState)
            {
                // None is the resting state after recycling, and only this case calls Action.
                case EStabState.None:
                    if (null != mColliderObj)
                    {
                        mColliderObj.gameObject.SetActive(false);
                    }
                    mStabState = EStabState.Attack;
                    Action();
                    break;
                case EStabState.Attack:
                    mRollStone.PlayHittedEffect();
                    mStabState = EStabState.End;
                    break;
                default:
                    break;
            }
        }
    }

    protected override void OnDead()
    {
        base.OnDead();
        if (null != mAttachObstacle)
        {
            mAttachObstacle.StartCoroutine(this.Recycle());
        }
    }

    //非阻塞销毁
    protected override IEnumerator Recycle()
    {
        // Yielding 0 waits a single frame, unlike the 0.8 second wait used by the walking
        // monsters.
        yield return 0;
        //检查对象存储的有效性
        if (null != mAttachObstacle)
        {
            mAttachObstacle.Recycle(true);
        }
    }

    protected override void OnRecycleObject()
    {
        base.OnRecycleObject();
        //碰撞体
        if (null != mColliderObj)
        {
            mColliderObj.gameObject.SetActive(true);
        }

        mStabState = EStabState.None;
    }
}
