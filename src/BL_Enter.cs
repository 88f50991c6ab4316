/*
 * Moves the boss along configured keyframes during its entrance, then hands control to a follow-up
 * logic. OnLogicInit loads the entrance config by mLogicId into the shared base timing fields, and
 * OnActive resets the keyframe cursor and starts the run animation before each update interpolates
 * the position.
 */
using UnityEngine;

public class BL_Enter : BossLogic
{
    private BL_EnterData mData;

    /// <summary>
    /// Index of the segment found last frame; the search resumes here because time only moves
    /// forward.
    /// </summary>
    private int mCurrentIndex = 0;

    public BL_Enter()
    {
        mLogicType = EBossLogicType.Enter;
    }

    protected override void OnLogicInit()
    {
        base.OnLogicInit();
        mData = CfgCollectorManager.Instance.pBossLogicEnterCfgReader.GetData(mLogicId);
        mDuration = mData.duration;
        mResetTime = mData.resetTime;
        mStartPos = mData.startPos;
    }

    protected override void OnActive()
    {
        base.OnActive();
        mCurrentIndex = 0;

        PlayRun();
    }

    protected override void OnUpdatePosition(Vector3 originalPos, float deltaTime)
    {
        // Read before the base update; if mTimePass sits exactly on a key, no segment matches and
        // this value is written back.
        var pos = mBoss.pMovePos;
        base.OnUpdatePosition(originalPos, deltaTime);
        mTimePass += deltaTime;
        if(mTimePass < mData.enterActionList[mData.enterActionList.Count - 1].timeKey)
        {
            for (int i = mCurrentIndex; i < mData.enterActionList.Count - 1; ++i)
            {
                var data1 = mData.enterActionList[i];
                var data2 = mData.enterActionList[i + 1];
                if(mTimePass > data1.timeKey && mTimePass < data2.timeKey)
                {
                    mCurrentIndex = i;
                    // Fraction through the segment: keys at 1 and 3 seconds with mTimePass 1.5
                    // give 0.25.
                    float lerpLen = (mTimePass - mData.enterActionList[mCurrentIndex].timeKey) / (mData.enterActionList[mCurrentIndex + 1].timeKey - mData.enterActionList[mCurrentIndex].timeKey);
                    pos = Vector3.Lerp(mData.enterActionList[mCurrentIndex].localPos, mData.enterActionList[mCurrentIndex + 1].localPos, lerpLen);
                    break;
                }
            }
            
        }
        else
        {
            // Once the last keyframe's time is reached, the boss holds the final keyframe
            // position.
            pos = mData.enterActionList[mData.enterActionList.Count - 1].localPos;
        }
        mBoss.pMovePos = pos;
        if(mTimePass >= mDuration)
        {
            // The first entry whose inclusive range holds the roll wins; if none does, nothing
            // activates and the roll repeats next frame.
            int randNum = RandomHelper.GetRandom(RANDOM_RANGE);
            for (int i = 0; i < mData.logicList.Count; ++i)
            {
                if (mData.logicList[i].probabilityStart <= randNum && mData.logicList[i].probabilityEnd >= randNum)
                {
                    mBoss.ActivityLogic((EBossLogicType)mData.logicList[i].logicType, mData.logicList[i].logicId);
                    break;
                }
            }
        }
    }
}
