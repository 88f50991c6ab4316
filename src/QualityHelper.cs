/*
 * Sets a quality level at init from config or an automatic choice. Only the automatic path then
 * counts frames while in the GSGame state, and after DETECT_TIME seconds shifts the level by the
 * measured rate, saves it to player data and stops.
 */
using UnityEngine;
using Core;
using System;

public class QualityHelper : SystemBase
{
    const float DETECT_TIME = 15f;
    const float MIN_SECONDS = 60f;
	private bool mStartCheck = false;
    private int mCurrentQuality;

    float mTimePass = 0f;
    int mFrameCount = 0;

    private static object mLock = new object();
    private static QualityHelper mInstance = null;
    public static QualityHelper Instance
    {
        get
        {
            // The lock keeps concurrent first accesses from creating more than one instance.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new QualityHelper();
                }
                return mInstance;
            }
        }
    }

    public int pCurrentQuality { get { return mCurrentQuality; } }

    protected override void OnSystemInit()
    {
        base.OnSystemInit();
        int QualityLevel = SystemConfig.Instance.QualityLevel;
        // -1 means no configured level, so the level is chosen automatically and the one-time
        // frame check is armed.
        if (QualityLevel!=-1)
        {
            mCurrentQuality = QualityLevel;
        }
        else
        {
            mCurrentQuality = ExtremeChecker.AutoChooseQualityLevel();
            mStartCheck = true;
        }
    }

    protected override void OnSystemLateUpdate( float deltaTime )
    {
        base.OnSystemLateUpdate( deltaTime );
        if ( GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSGame && mStartCheck)
        {
            mTimePass += deltaTime;
            ++mFrameCount;
            if (mTimePass >= DETECT_TIME)
            {
                // Frames times 4 over 60 equals frames over 15, the mean rate across the window.
                // For example, 300 frames gives 20, which raises the level by one.
                float fps = Convert.ToSingle(mFrameCount)* 4f/ MIN_SECONDS;
				if ( fps <= 22.5f && fps >= 17.5f )
				{
                    ++mCurrentQuality;
				}
                else if (fps < 17.5f)
                {
                    mCurrentQuality += 2;
                }
                UpdateQualitySettings();
                // Clearing the flag keeps the adjustment to a single run.
                mStartCheck = false;
            }
        }
    }

    private void UpdateQualitySettings()
    {
        DataCenter.Instance.PlayerData.QualityLevel = mCurrentQuality;
        DataCenter.Instance.PlayerData.SaveConfigData();
    }
}
