/*
 * Answers tutorial-progress questions from one shared instance, reading chapter pass counts from
 * DataCenter.Instance.PassData and guide flags from DataCenter.Instance.PlayerData. IsAllFinished
 * refreshes the cached mIsAllFinish flag from player data. IsShowInGameItem combines that cached
 * flag with the second chapter's pass count, so IsAllFinished or the IsAllFinish setter must run
 * first for the in-game hint check to see current data.
 */
using UnityEngine;

public class DLGuideManager : SystemBase
{
    #region temp
    private bool mIsAllFinish;
    private bool mIsInSectionTwo;//true 从第二章进去(第二章第一关失败退回)；false 从第一章每三关奖励进来

    public bool IsInGestureGuide = false;
    public EGestureType GuideGesture;
    #endregion
    private static object mLock = new object();
    private static DLGuideManager mInstance = null;
    /// <summary>
    /// 单例
    /// </summary>
    public static DLGuideManager Instance
    {
        get
        {
            // Every read takes the lock, so concurrent first reads still create only one instance.
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new DLGuideManager();
                }

                return mInstance;
            }
        }
    }

    public bool IsAllFinish
    {
        get
        {
            return mIsAllFinish;
        }
        set
        {
            mIsAllFinish = value;
        }
    }
    public bool IsInSectionTwo
    {
        get
        {
            return mIsInSectionTwo;
        }
        set
        {
            mIsInSectionTwo = value;
        }
    }

    #region override
    protected override void OnInit()
    {
        base.OnInit();
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
    }
    #endregion
    /// <summary>
    /// 是否第一次进入游戏
    /// </summary>
    public bool FirstInGame()
    {
        PassDataHandle passData = DataCenter.Instance.PassData;

        // PassInfo[0] is read as the first chapter's count, and zero or below means a first entry,
        // so this always returns the opposite of SectionOneFinish.
        if (passData.PassInfo[0] <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 是否第一章完成
    /// </summary>
    public bool SectionOneFinish()
    {
        PassDataHandle passData = DataCenter.Instance.PassData;
        if (passData.PassInfo[0] > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 是否第二章完成
    /// </summary>
    public bool SectionTwoFinish()
    {
        PassDataHandle passData = DataCenter.Instance.PassData;

        // PassInfo must hold at least two entries, since index 1 is read as the second chapter.
        if (passData.PassInfo[1] > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 是否第一章和第二章第一关都完成了
    /// </summary>
    public bool IsAllFinished()
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;

        // Besides returning the answer, this overwrites the cached flag read by IsShowInGameItem
        // and the IsAllFinish getter; any value above zero counts as finished.
        if (playerData.FinishDLGuide > 0)
        {
            mIsAllFinish = true;
            return mIsAllFinish;
        }
        else
        {
            mIsAllFinish = false;
            return mIsAllFinish;
        }
    }
    /// <summary>
    /// 是否点击过跳转界面
    /// </summary>
    public bool IsFinishJumpMenu()
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;

        if (playerData.FinishJumpMenu > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 副本内部提示
    /// </summary>
    public bool IsShowInGameItem()
    {
        // The cached flag is used without refreshing it, so this stays false until IsAllFinished
        // returns true or IsAllFinish is set.
        if (mIsAllFinish && SectionTwoFinish())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
