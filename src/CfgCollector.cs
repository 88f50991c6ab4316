using UnityEngine;

/// <summary>
/// 静态数据（不能保存状态）
/// </summary>
public abstract class CfgCollector : ObjectBase
{
    /// <summary>
    /// 构造函数。
    /// </summary>
    protected CfgCollector() { }

    /// <summary>
    /// 加载配置
    /// </summary>
    public void LoadCfg()
    {
        // Calling this again reloads with no clearing in between.
        this.InternalLoadCfg();
    }

    protected override void OnDestroy()
    {
        // Base teardown runs before the loaded configuration is cleared.
        base.OnDestroy();
        this.InternalClearCfg();
    }

    /// <summary>
    /// 加载全部
    /// </summary>
    protected virtual void InternalLoadCfg()
    {

    }

    /// <summary>
    /// 清理全部
    /// </summary>
    protected virtual void InternalClearCfg()
    {

    }
}
