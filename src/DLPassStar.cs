using System.Collections.Generic;

/// <summary>
/// 游戏过关奖励配置
/// </summary>
public class DLPassStar : ConfigDataT<DLPassStar>
{
    public static readonly string fileName = "Data/XML/DLXML/DLPassStar";

    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 奖励
    /// X-双倍标识，1-代表双倍奖励
    /// 奖励ID-奖励数量
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }
}
