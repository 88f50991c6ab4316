/*
 * Lazily created singleton that builds a level's environment background from configuration looked
 * up by name, advances it on every system update, and destroys it on release; updates do nothing
 * until CreateEnvironment succeeds.
 */
using UnityEngine;

public class EnvironmentManager : SystemBase
{

    #region 单例
    private static object mLock = new object();
    private static EnvironmentManager mInstance = null;

    public static EnvironmentManager Instance
    {
        get
        {
            lock (mLock)
            {
                // Checked inside the lock so that concurrent first accesses create only one
                // instance.
                if (mInstance == null)
                {
                    mInstance = new EnvironmentManager();
                }
                return mInstance;
            }
        }
    }
    #endregion

    EnvironmentBackground mEB;

    public EnvironmentManager() { }


    /// <summary>
    /// 根据environmentName创建关卡环境
    /// </summary>
    /// <param name="environmentName"></param>
    public void CreateEnvironment(string environmentName)
    {
        // A null or empty name, or a name with no configuration entry, returns without touching
        // the current background.
        if (string.IsNullOrEmpty(environmentName))
            return;

        EnvironmentBackgroundCfgUnit info = CfgCollectorManager.Instance.pEnvironmentBackgroundCfgReader.GetData(environmentName);
        if (info == null)
            return;

        mEB = new EnvironmentBackground();
        mEB.SetData(info);
        mEB.Init();
        
    }

    /// <summary>
    /// 更新环境(每帧运行)
    /// </summary>
    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);

        //环境背景
        if (mEB != null) mEB.Update(deltaTime);
    }

    /// <summary>
    /// 释放环境
    /// </summary>
    public void ReleaseEnvironment()
    {
        if (mEB != null)
        {
            mEB.Destroy();
            // Clearing the field stops further updates and makes a repeated release do nothing.
            mEB = null;
        }
    }
}
