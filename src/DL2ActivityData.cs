using System.Collections.Generic;

/// <summary>
/// DL服限时活动数据
/// </summary>
public class DL2ActivityData : ConfigDataT<DL2ActivityData>
{
    public static readonly string fileName = "Data/XML/DLXML/DL2ActivityData";

    /// <summary>
    /// 道具图标
    /// </summary>
    public string artId { get; set; }

    /// <summary>
    /// 基础道具图标
    /// </summary>
    public string baseMapId { get; set; }

    /// <summary>
    /// 所需数量
    /// </summary>
    public int needEgg { get; set; }

    /// <summary>
    /// 类型
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 服务器道具ID
    /// </summary>
    public int propServerId { get; set; }

    /// <summary>
    /// 获得道具ID
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }
}
