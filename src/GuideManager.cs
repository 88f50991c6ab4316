using System.Collections.Generic;

/// <summary>
/// 新手引导: the screens build the steps with their buttons and hand them over (AddGuide); StartGuide names the
/// first step of a group. A step runs once it is both named and handed, and is updated each frame. When the running
/// step reports itself done (FinishGuide), the step named by its NextGuideID follows, unless it ended its group
/// (IsEndNut). Progress is kept per group: the player data records a step (FinishGuideID) when it ends its group
/// or belongs to none (group 0), so a group left halfway runs again from its start.
/// </summary>
public class GuideManager : SystemBase
{
    private static object mLock = new object();
    private static GuideManager mInstance = null;

    public static GuideManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new GuideManager();
                }
                return mInstance;
            }
        }
    }

    private Dictionary<int, GuideBase> mGuideDict = new Dictionary<int, GuideBase>();
    private GuideBase mCurGuide;
    private int mWaitGuideID;

    public GuideBase pCurGuide
    {
        get { return mCurGuide; }
    }

    public void AddGuide(GuideBase guide)
    {
        mGuideDict[guide.GuideID] = guide;
    }

    public void StartGuide(int guideId)
    {
        mWaitGuideID = guideId;
    }

    public void FinishGuide(int guideId)
    {
        if (mCurGuide == null || mCurGuide.GuideID != guideId)
            return;
        GuideBase guide = mCurGuide;
        mCurGuide = null;
        mGuideDict.Remove(guideId);
        guide.Finished();
        if (guide.IsEndNut || guide.GroupID == 0)
        {
            PlayerData playerData = DataCenter.Instance.PlayerData;
            playerData.FinishGuideID = guideId;
            playerData.SaveConfigData();
        }
        // 下一步在下一帧开始, after the panel that reported this one has done its own tidying
        if (!guide.IsEndNut)
            mWaitGuideID = guide.NextGuideID;
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        GuideBase guide;
        if (mCurGuide == null && mGuideDict.TryGetValue(mWaitGuideID, out guide))
        {
            mWaitGuideID = 0;
            mCurGuide = guide;
            guide.Start();
        }
        if (mCurGuide != null)
            mCurGuide.Update(deltaTime);
    }
}
