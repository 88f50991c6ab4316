/// <summary>
/// 游戏全局数据
/// </summary>
public class DLGlobalData : ConfigDataT<DLGlobalData>
{
    private const string CONFIG_PATH = "Data/XML/DLXML/DLGlobalData";
    public static readonly string fileName = CONFIG_PATH;

    /// <summary>
    /// id
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 配置类型
    /// </summary>
    public string type { get; set; }
    /// <summary>
    /// 配置内容
    /// </summary>
    public string value { get; set; }
}
