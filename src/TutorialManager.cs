/*
 * Singleton system that runs the tutorial as a chain of steps, each backed by one TutorialLogic
 * that is created and initialised on entry, updated every system tick and destroyed on exit.
 * StartNextTutorial switches steps. FinishCurrentStep tears down the logic only when the caller
 * names the current step. Once mFinish is set, both calls do nothing.
 */
using UnityEngine;


public class TutorialManager : SystemBase
{
	#region
	private static readonly object mLock = new object();
	private static TutorialManager mInstance = null;

	public static TutorialManager Instance
	{
		get 
		{
			lock (mLock)
			{
				if (mInstance == null)
					mInstance = new TutorialManager();
				return mInstance;
			}
		}
	}
	#endregion

	#region 属性

	public ETutorialStep pCurrentStep
	{
		get { return mCurrentStep; }
	}
	public TutorialLogic pTutorialLogic
	{
		get { return mTutorialLogic; }
	}
	public bool pFinish
	{
		get
		{
			return mFinish;
		}
	}

	#endregion

	#region 字段

	private ETutorialStep mCurrentStep;
	private TutorialLogic mTutorialLogic;
	private bool mFinish;

	#endregion

	public TutorialManager()
	{
		mCurrentStep = ETutorialStep.None;
	}

	#region 方法
	public void CheckTutorial()
	{
	    // mFinish is set true just before the check, so StartGame is never started from here.
	    mFinish = true;
		if (!mFinish) 
			StartNextTutorial(ETutorialStep.StartGame);

	}
	
	public void FinishCurrentStep(ETutorialStep step)
	{
		if (mFinish)
			return;

		if (step != mCurrentStep)
		{
			Debug.LogError("Tutorial Step Error!!!! Current is " + mCurrentStep + " but Enter is" + step);
			return;
		}
		if (null != mTutorialLogic)
		{
			mTutorialLogic.Destroy();
			mTutorialLogic = null;
		}
	}

	public void StartNextTutorial(ETutorialStep step)
	{
		if (mFinish)
			return;

		// Asking for the step already running is ignored, so its logic is not rebuilt.
		if (step == mCurrentStep)
			return;

		if (null != mTutorialLogic)
		{
			mTutorialLogic.Destroy();
			mTutorialLogic = null;
		}

		mCurrentStep = step;
		switch (step)
		{
			case ETutorialStep.StartGame:
				mTutorialLogic = new TL_StartGame();
				mTutorialLogic.Init();
				break;
			case ETutorialStep.SelectLevel:
				mTutorialLogic = new TL_SelectLevel();
				mTutorialLogic.Init();
				break;
			case ETutorialStep.StartLevel:
				mTutorialLogic = new TL_StartLevel();
				mTutorialLogic.Init();
				break;
			case ETutorialStep.StartJump:
				mTutorialLogic = new TL_StartJump();
				mTutorialLogic.Init();
				break;
			case ETutorialStep.StartAttack:
				mTutorialLogic = new TL_StartAttack();
				mTutorialLogic.Init();
				break;
			case ETutorialStep.FinishAll:
				// FinishAll creates no logic. The previous logic was destroyed above, so per-tick
				// updates stop here.
				mFinish = true;
				break;
		}

	}

	#endregion

	protected override void OnSystemUpdate(float deltaTime)
	{
        base.OnSystemUpdate(deltaTime);

		if (null != mTutorialLogic)
			mTutorialLogic.Update(deltaTime);
	}

	protected override void OnSystemInit()
	{
        base.OnSystemInit();

		CheckTutorial();
	}
}
