/*
 * SectionDetailsCache keeps one SectionDetail per section ID string. GetDetails creates each entry
 * on its first lookup, and the entry stays until ClearCache. Each SectionDetail records the detail
 * IDs added to it and a distinct set of deactivated IDs. IsActivity checks an ID against the
 * deactivated set only. The init flag can only be turned on, through InitFinish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///类型描述：详情指令资源分组
/// </summary>
public class SectionDetail
{
    private bool mIsInit = false;
    private string mSectionID = string.Empty;
    /// <summary>
    /// Duplicates are kept, so TotalCount counts every AddDetails call, repeats included.
    /// </summary>
    private List<int> mDetailsList = new List<int>();
    private List<int> mDeactivityList = new List<int>();

    /// <summary>
    /// 构造函数。
    /// </summary>
    public SectionDetail()
    {
    }

    /// <summary>
    /// 分组ID
    /// </summary>
    public string pSectionID
    {
        get
        {
            return this.mSectionID;
        }
        set
        {
            this.mSectionID = value;
        }
    }

    /// <summary>
    /// 初始化完成
    /// </summary>
    public bool pIsInit
    {
        get
        {
            return this.mIsInit;
        }
    }

    public int TotalCount
    {
        get
        {
            return this.mDetailsList.Count;
        }
    }

    public int DeactivityCount
    {
        get
        {
            return this.mDeactivityList.Count;
        }
    }

    public void InitFinish()
    {
        this.mIsInit = true;
    }

    /// <summary>
    /// 增加明细
    /// </summary>
    /// <param name="id"></param>
    public void AddDetails(int id)
    {
        this.mDetailsList.Add(id);
    }

    /// <summary>
    /// 增加停止ID号
    /// </summary>
    /// <param name="id"></param>
    public void AddDeactivity(int id)
    {
        // Skipping IDs already present keeps DeactivityCount a count of distinct IDs.
        if (this.mDeactivityList.Contains(id))
        {
            return;
        }

        this.mDeactivityList.Add(id);
    }

    /// <summary>
    /// 是否需要开始
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsActivity(int id)
    {
        // An ID never deactivated counts as active, even one never passed to AddDetails.
        return !this.mDeactivityList.Contains(id);
    }
}

public class SectionDetailsCache
{
    private Dictionary<string, SectionDetail> mDictCacheGroup = new Dictionary<string, SectionDetail>();

    /// <summary>
    /// 构造函数。
    /// </summary>
    public SectionDetailsCache() { }

    private static object mLock = new object();
    private static SectionDetailsCache mInstance = null;
    public static SectionDetailsCache Instance
    {
        get
        {
            // Only the creation of the instance runs under this lock; GetDetails and ClearCache
            // take no lock.
            lock (mLock)
            {
                if (null == mInstance)
                {
                    mInstance = new SectionDetailsCache();
                }

                return mInstance;
            }
        }
    }

    public void ClearCache()
    {
        // After clearing, callers that still hold older SectionDetail objects keep them, but
        // GetDetails returns fresh ones.
        this.mDictCacheGroup.Clear();
    }

    public SectionDetail GetDetails(string sectionID)
    {
        // A second call with the same ID returns the same object; a null ID makes Dictionary throw
        // ArgumentNullException.
        if (this.mDictCacheGroup.ContainsKey(sectionID))
        {
            return this.mDictCacheGroup[sectionID];
        }

        SectionDetail section = new SectionDetail();
        section.pSectionID = sectionID;
        this.mDictCacheGroup.Add(sectionID, section);

        return section;
    }
}
