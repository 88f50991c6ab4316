using System.Collections.Generic;

/// <summary>
/// Each record describes one gift pack. Its item list is keyed by int, so an item key can appear
/// only once per pack.
/// </summary>
public class DLGiftData :ConfigDataT<DLGiftData>{
    /// <summary>
    /// The data path is given without a file extension.
    /// </summary>
    public static readonly string fileName = "Data/XML/DLXML/DLGiftData";
    /// <summary>
    /// 基础贴图
    /// </summary>
    public string baseMapId { get; set; }
    /// <summary>
    /// 消耗角标
    /// </summary>
    public string costHintId { get; set; }
    /// <summary>
    /// 道具表现贴图
    /// </summary>
    public string artId { get; set; }
    /// <summary>
    /// 道具形象
    /// </summary>
    public string propId { get; set; }
    /// <summary>
    /// 道具名称
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// 商品介绍标题dmtitle表id
    /// </summary>
    public string giftTitleId { get; set; }
    /// <summary>
    /// 模拟可搜索索引
    /// </summary>
    public int searchID { get; set; }

    /// <summary>
    /// 礼包道具列表
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }
    /// <summary>
    /// 类型
    /// </summary>
    public int type { get; set; }
    
    /// <summary>
    /// 购买名字标题
    /// </summary>
    public string buyTitleId { get; set; }
}
