/// <summary>
/// 本地设置: the one record saved in config.xml by SystemConfig.
/// </summary>
public class LocalSetting
{
    public int id { get; set; }

    /// <summary>
    /// 画质等级, -1 until one is chosen.
    /// </summary>
    public int QualityLevel { get; set; }

    public LocalSetting()
    {
        id = 0;
        QualityLevel = -1;
    }
}
