/*
 * Missile trap logic built on the shared trap flow. The first Role to touch it hides the
 * "Collider" child, enters Attack and starts the delayed follow-then-fire timer, and when that
 * timer ends StartAnim drops the missile. A second Role contact while in Attack moves the trap to
 * End, and recycling restores the collider and the None state for reuse.
 */
using UnityEngine;
using System;


//=====================================
//飞弹障碍物的逻辑脚本
//=====================================
public class ML_MissileObs : ML_TrapStabObsLogic
{
    protected MissileStabObs mMissile;
    protected Transform mColliderObj;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        // Looked up once at init; a prefab without a MissileStabObs child leaves it null, and
        // StartAnim then only runs the base step.
        mMissile = mAttachObstacle.transform.GetComponentInChildren<MissileStabObs>();
        mColliderObj = mAttachObstacle.transform.Find("Collider");
    }

    protected override void StartAnim(ParamTable data)
    {
        base.StartAnim(data);
        if (null != mMissile)
        {
            mMissile.TriggerDown();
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
                case EStabState.None:
                    if (null != mColliderObj)
                    {
                        mColliderObj.gameObject.SetActive(false);
                    }
                    mStabState = EStabState.Attack;
                    Action();
                    break;
                case EStabState.Attack:
                    mStabState = EStabState.End;
                    break;
                default:
                    break;
            }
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
