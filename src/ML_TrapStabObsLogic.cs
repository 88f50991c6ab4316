/*
 * Base logic for traps that chase the runner before striking. Subclasses call Action, which
 * records the obstacle's offset from the running role and creates a timer. Every UPDATE_INTERVAL
 * seconds the timer calls UpdatePos to keep that x offset, and after DELAY_TIME it calls the
 * StartAnim hook that subclasses fill in. The timer advances only through OnLogicUpdate.
 */
using UnityEngine;
using System;

//=====================================
//陷阱刺人障碍物的逻辑脚本
//=====================================
public class ML_TrapStabObsLogic : ObstacleLogic
{
    protected const float UPDATE_INTERVAL = 0.1f;
    protected const float DELAY_TIME = 1f;
    protected TrapStabObsBase mTrapStabObsBase = null;
    protected float mDelayTimePass = 0f;
    protected bool mAction = false;
    protected Timer mDelayTimer = null;
    protected Vector3 mCharOffset = Vector3.zero;

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mTrapStabObsBase = mAttachObstacle as TrapStabObsBase;
        if (null == mTrapStabObsBase)
        {
            Logger.Error("Error Behaviour attach at " + mAttachObstacle.gameObject.name);
            return;
        }

        mDelayTimePass = 0f;
        mAction = false;
        mDelayTimer = null;
        mCharOffset = Vector3.zero;
    }

    protected override void OnLogicUpdate(float deltaTime)
    {
        base.OnLogicUpdate(deltaTime);
        if (mDelayTimer != null)
        {
            mDelayTimer.Update(deltaTime);
        }
    }

    protected void Action()
    {
        // Only the first call starts a timer; mAction is cleared only in OnLogicInit.
        if (mAction)
        {
            return;
        }
        mAction = true;
        // Follows the runner for DELAY_TIME, then fires.
        mDelayTimer = Timer.CreateTimer(DELAY_TIME, StartAnim);
        mDelayTimer.SetIntervalCallback(UPDATE_INTERVAL, UpdatePos);
        mCharOffset = mAttachObstacle.gameObject.transform.position - RoleService.Instance.GetRunningRole().GetPos();
    }

    protected virtual void StartAnim(ParamTable data)
    {

    }

    //更新位置
    protected virtual void UpdatePos(ParamTable data)
    {
        // Only x follows the runner. With the obstacle at x 30 and the runner at x 10 when Action
        // ran, the offset is 20, so a runner at x 15 puts the obstacle at x 35 while y and z stay
        // put.
        float roleX = RoleService.Instance.GetRunningRole().GetPos().x + mCharOffset.x;
        Vector3 pos = mAttachObstacle.gameObject.transform.position;
        pos.x = roleX;
        mAttachObstacle.gameObject.transform.position = pos;
    }
}
