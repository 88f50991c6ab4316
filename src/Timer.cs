/*
 * Counts time fed in through Update and fires a finish callback once the total is reached. It can
 * also fire a callback each time an interval elapses, and both callbacks receive the stored
 * ParamTable. Start resets and plays, Pause and Resume toggle playing, and Stop marks the timer
 * finished.
 */
using UnityEngine;

public class Timer {
	
	protected float			mTotalTime = 0f;
	protected float			mTimePass = 0f;	

	protected float			mIntervalTime;
	protected float			mIntervalTimePass;

	protected OnTimeIntervalCallBack mIntervalCallBack = null;
	protected OnTimeFinishCallBack mCallBack = null;
	protected ParamTable	mTable = null;
	
	protected bool 			mIsFinish;
	protected bool			mIsPlaying;
	
	public Timer()
	{
		mIsFinish = false;
		mTimePass = 0;
        mIsPlaying = true;
	}
	
	public Timer(float totalTime)
	{
		mIsFinish = false;
		mTimePass = 0;
		mTotalTime = totalTime;
        mIsPlaying = true;
	}

	public bool pIsFinish
	{
		get { return mIsFinish; }
	}

    public bool pIsPlaying
    {
        get { return mIsPlaying; }
    }

	public static Timer CreateTimer(float totalTime, OnTimeFinishCallBack callBack = null, ParamTable table = null)
	{
		Timer timer = new Timer(totalTime);
		timer.SetCallback(callBack);
		timer.SetCallbackParam(table);
		return timer;
	}
	
	public void SetTotalTime(float totalTime)
	{
		mTotalTime = totalTime;
	}

	public void SetIntervalCallback(float intervalTime, OnTimeIntervalCallBack callBack)
	{
		mIntervalTime = intervalTime;
		mIntervalCallBack = callBack;
	}
	
	public void SetCallback(OnTimeFinishCallBack callBack)
	{
		mCallBack = callBack;
	}
	
	public void SetCallbackParam(ParamTable table)
	{
		mTable = table;
	}

    public void Start()
    {
		Reset ();
        mIsPlaying = true;
    }

    public void Stop()
    {
        mIsFinish = true;
        mIsPlaying = false;
    }

    public void Pause()
    {
        mIsPlaying = false;
    }

    public void Resume()
    {
        // After Stop, Resume only sets playing again. mIsFinish stays true, so time advances again
        // only after Start or Reset.
        mIsPlaying = true;
    }

	public void Update(float deltaTime)
	{
		if (!mIsPlaying)
		{
			return;
		}

		if (!mIsFinish)
		{
			mTimePass += deltaTime;
			
			mIntervalTimePass += deltaTime;
			// With mIntervalTime left at its default of 0, this condition holds on every update,
			// so a set interval callback fires each tick. The interval check also comes before the
			// finish check, so on the last tick the interval callback runs first.
			if (mIntervalTimePass >= mIntervalTime)
			{
				mIntervalTimePass = 0;
				if (mIntervalCallBack != null)
				{
					mIntervalCallBack(mTable);
				}
			}
			
			if (mTimePass >= mTotalTime)
			{
				mIsFinish = true;
				if (mCallBack != null)
				{
					mCallBack(mTable);
				}
			}
		}
	}
	
	public void Reset()
	{
		mTimePass = 0f;
		mIntervalTimePass = 0;
		mIsFinish = false;
	}
	
	public void Destroy()
	{
		mCallBack = null;
		mTable = null;
		mTimePass = 0f;
		mIntervalTimePass = 0;
		mIsFinish = true;
	}
}
