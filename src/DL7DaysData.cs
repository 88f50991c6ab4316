using System.Collections.Generic;

/// <summary>
/// DL服7天登陆表
/// </summary>
public class DL7DaysData : ConfigDataT<DL7DaysData>
{
    public static readonly string fileName = "Data/XML/DLXML/DL7DaysData";

    /// <summary>
    /// 奖励
    /// </summary>
    public Dictionary<int, int> reward { get; set; }

    /// <summary>
    /// 标题图
    /// </summary>
    public string titleId { get; set; }

    /// <summary>
    /// 服饰图
    /// </summary>
    public string artId { get; set; }

    /// <summary>
    /// 额外奖励展示图片ID
    /// </summary>
    public List<int> showGetItem { get; set; }

    /// <summary>
    /// 服务器搜索ID
    /// </summary>
    public int searchID { get; set; }
}
