/// <summary>
/// Prop record. type and tips are kept as text, unlike the int type in the gift and shop records,
/// so compare them as strings.
/// </summary>
public class DLPropData : ConfigDataT<DLPropData>{
    public static readonly string fileName = "Data/XML/DLXML/DLPropData";
    /// <summary>
    /// 获得点子
    /// </summary>
    public int getScore { get; set; }
    /// <summary>
    /// 道具时长
    /// </summary>
    public int basisTime { get; set; }
    /// <summary>
    /// 类型 4 原有没删  buff dlbuffdata如有同名buff，取最新 item ？
    /// </summary>
    public string type { get; set; }
    /// <summary>
    /// 用于客户端查询
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 礼包
    /// </summary>
    public int giftid { get; set; }
    /// <summary>
    /// 商城id
    /// </summary>
    public int shopid { get; set; }
    /// <summary>
    /// ==TipsTextData 如没有配dmtitles id策划查xml
    /// </summary>
    public string tips { get; set; }
}
