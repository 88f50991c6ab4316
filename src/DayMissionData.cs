using System.Collections.Generic;

/// <summary>
/// 每日任务
/// </summary>
public class DayMissionData : ConfigDataT<DayMissionData>
{
    private const string CONFIG_PATH = "Data/XML/MissionDayData";
    public static readonly string fileName = CONFIG_PATH;

    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 任务图标
    /// </summary>
    public string missionIcon { get; set; }
    /// <summary>
    /// 任务内容
    /// </summary>
    public string missionContent { get; set; }
    /// <summary>
    /// 奖励列表
    /// </summary>
    public Dictionary<int, int> reward { get; set; }
    /// <summary>
    /// 显示进度
    /// </summary>
    public int parameter { set; get; }
    /// <summary>
    /// 跳转界面
    /// </summary>
    public int jumpUI { set; get; }

}
