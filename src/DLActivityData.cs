/// <summary>
/// DL服活动数据
/// </summary>
public class DLActivityData : ConfigDataT<DLActivityData>
{
    public static readonly string fileName = "Data/XML/DLXML/DLActivityData";

    /// <summary>
    /// id
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 头像
    /// </summary>
    public string headImg { get; set; }
    /// <summary>
    /// 描述
    /// </summary>
    public string content { get; set; }
    /// <summary>
    /// 活动说明
    /// </summary>
    public string explanation { get; set; }
}
