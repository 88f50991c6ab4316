/// <summary>
/// Boss配置
/// </summary>
public class BossData : ConfigDataT<BossData>
{
    public static readonly string fileName = "Data/XML/BossData";

    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 模型路径
    /// </summary>
    public string path { get; set; }

    /// <summary>
    /// 头像路径
    /// </summary>
    public string headIconPath { get; set; }

    /// <summary>
    /// 血量
    /// </summary>
    public int hp { get; set; }

	/// <summary>
	/// 高度
	/// </summary>
	public float height { get; set; }

	/// <summary>
	/// 出场类型
	/// </summary>
	public int enterLogic { get; set; }

	/// <summary>
	/// 死亡类型
	/// </summary>
	public int deadLogic { get; set; }
}
