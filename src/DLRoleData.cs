using System.Collections.Generic;

/// <summary>
/// 人物相关数据配置
/// </summary>
public class DLRoleData : ConfigDataT<DLRoleData>
{
    public static readonly string fileName = "Data/XML/DLXML/DLRoleData";

    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 最大血量
    /// </summary>
    public int maxHp { get; set; }

    /// <summary>
    /// 每100米加积分
    /// </summary>
    public int AddPerScore { get; set; }

    /// <summary>
    /// 跳跃高度
    /// 第几段（跳跃次数-1)-高度
    /// </summary>
    public Dictionary<int, float> jumpCountY { get; set; }

    /// <summary>
    /// 重力加速度
    /// </summary>
    public int gravity { get; set; }

    /// <summary>
    /// 默认解锁
    /// </summary>
    public bool unLock { get; set; }

    /// <summary>
    /// 音效
    /// </summary>
    public Dictionary<string, string> audio { get; set; }
    
    /// <summary>
    /// UI粒子特效挂点
    /// </summary>
    public Dictionary<string, string> uiEffectNode { get; set; }

}
