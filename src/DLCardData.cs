/// <summary>
/// DL服卡牌数据
/// </summary>
public class DLCardData : ConfigDataT<DLCardData>
{
    public static readonly string fileName = "Data/XML/DLXML/DLCardData";

    /// <summary>
    /// id
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 兑换道具类型
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 兑换道具资源
    /// </summary>
    public string nameImage { get; set; }
    /// <summary>
    /// 文字资源
    /// </summary>
    public string explanation { get; set; }
    /// <summary>
    /// 播放音效id
    /// </summary>
    public string soundId { get; set; }
}
