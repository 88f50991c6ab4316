/*
 * Returns the boss to its start position over mResetTime, then holds a stand pose for mDuration
 * before choosing the next logic by a random roll against the config's probability ranges.
 */
using UnityEngine;

public class BL_Stand : BossLogic
{
    protected BL_StandData mData;

    public BL_Stand()
    {
        mLogicType = EBossLogicType.Stand;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mData = CfgCollectorManager.Instance.pBossLogicStandCfgReader.GetData(mLogicId);
        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;
        PlayRun();
    }

    protected override void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
        base.OnUpdatePosition(originalPos, deltaTime);
        mResetTimePass += deltaTime;
        if(mResetTimePass < mResetTime)
        {
            // Lerps from the current position each frame, so with mResetTime 1 and 0.25 elapsed
            // the boss covers a quarter of the remaining gap, closing faster than a straight line.
            mBoss.pMovePos = Vector3.Lerp(mBoss.pMovePos, mStartPos, mResetTimePass / mResetTime);
        }
        else
        {
            // Called every frame once the reset phase is over.
            PlayStand();
            mTimePass += deltaTime;
            // mTimePass counts only the time spent standing, after the reset phase.
            if(mTimePass >= mDuration)
            {
                int randNum = RandomHelper.GetRandom(RANDOM_RANGE);
                for (int i = 0; i < mData.logicList.Count; ++i)
                {
                    if(mData.logicList[i].probabilityStart <= randNum && mData.logicList[i].probabilityEnd >= randNum)
                    {
                        mBoss.ActivityLogic((EBossLogicType)mData.logicList[i].logicType, mData.logicList[i].logicId);
                        break;
                    }
                }
            }
        }
    }
}
