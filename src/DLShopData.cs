using System.Collections.Generic;

/// <summary>
/// Shop entry. costItem names the currency and costValue the amount, so costItem 2 with costValue
/// 60 charges 60 of currency 2. showGetItem is a separate list, so what is shown can differ from
/// getItem.
/// </summary>
public class DLShopData : ConfigDataT<DLShopData> {
    public static readonly string fileName = "Data/XML/DLXML/DLShopData";
    /// <summary>
    /// 商店ID
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 1限购礼包 2礼包 3商品购买 4周常礼包 5月卡
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 是否溢出换绿钻
    /// </summary>
    public bool spill { get; set; }

    /// <summary>
    /// 售货品
    /// </summary>
    public Dictionary<int, int> getItem { get; set; }
    /// <summary>
    /// 购买消耗（货币）
    /// </summary>
    public int costItem { get; set; }
    /// <summary>
    /// 购买消耗值
    /// </summary>
    public int costValue { get; set; }
    /// <summary>
    /// 底图
    /// </summary>
    public string baseMapId { get; set; }
    /// <summary>
    /// 角标文字
    /// </summary>
    public string costHintId { get; set; }
    /// <summary>
    /// 道具ID
    /// </summary>
    public string artId { get; set; }
    /// <summary>
    /// 表现所获道具
    /// </summary>
    public List<int> showGetItem { get; set; }
    /// <summary>
    /// DLGiftData礼包ID
    /// </summary>
    public int giftid { get; set; }
}
