using System.Collections.Generic;

/// <summary>
/// One timed online reward. seconds holds its timer length, and rewardTab keeps one value per int
/// key.
/// </summary>
public class DLOnlineRewardsData : ConfigDataT<DLOnlineRewardsData> {
    public static readonly string fileName = "Data/XML/DLXML/DLOnlineRewardsData";
    /// <summary>
    /// 礼包id
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 文本客户端处理
    /// </summary>
    public List<string> reward { get; set; }
    /// <summary>
    /// 计时
    /// </summary>
    public int seconds { get; set; }
    /// <summary>
    /// 奖励Tab道具
    /// </summary>
    public Dictionary<int, int> rewardTab { get; set; }
}
