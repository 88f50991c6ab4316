using System.Collections.Generic;

/// <summary>
/// DL服0时活动数据
/// </summary>
public class DL0ActivityData : ConfigDataT<DL0ActivityData>
{
    public static readonly string fileName = "Data/XML/DLXML/DL0ActivityData";

    /// <summary>
    /// 间隔时间
    /// </summary>
    public int time { get; set; }

    /// <summary>
    /// 每次获得的横幅数
    /// </summary>
    public Dictionary<int, int> perGetItem { get; set; }

    /// <summary>
    /// 品质概率
    /// </summary>
    public List<int> percentage { get; set; }
}
