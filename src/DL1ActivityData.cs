using System.Collections.Generic;

/// <summary>
/// DL服每日动态活动数据
/// </summary>
public class DL1ActivityData : ConfigDataT<DL1ActivityData>
{
    public static readonly string fileName = "Data/XML/DLXML/DL1ActivityData";

    /// <summary>
    /// 关联发放道具ID
    /// </summary>
    public string propId { get; set; }

    /// <summary>
    /// 发放道具数量
    /// </summary>
    public string propNum { get; set; }

    /// <summary>
    /// 兑换类型
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 每关独立
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }

    /// <summary>
    /// 对应服务器的道具id
    /// </summary>
    public int propServerId { get; set; }
}
