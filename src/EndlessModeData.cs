using System.Collections.Generic;
/// <summary>
/// 无尽模式场景数据
/// goldWave     - 天河城 釜底抽薪
/// silverWave   - 猪场 天堂往事
/// witheredLand - 冰雪宫殿 独尊天下
/// </summary>
public class EndlessModeData : ConfigDataT<EndlessModeData>
{
    private const string CONFIG_PATH = "Data/XML/EndlessModeData";
    public static readonly string fileName = CONFIG_PATH;

    /// <summary>
    /// ID
    /// </summary>
    public int id { get; set; }
    /// <summary>
    /// 天空盒
    /// </summary>
    public string skyBox { get; set; }
    /// <summary>
    /// 背景地板
    /// </summary>
    public string backGround { get; set; }
    /// <summary>
    /// 雾电量
    /// </summary>
    public int roadSection { get; set; }
    /// <summary>
    /// 无限路段的雾数量
    /// </summary>
    public int count { get; set; }
    /// <summary>
    /// 开始时随机区块组
    /// </summary>
    public List<string> startGroup { get; set; }
    /// <summary>
    /// 缓慢时加速度值
    /// </summary>
    public float runRate { get; set; }
    /// <summary>
    /// 加速时加速度值
    /// </summary>
    public float runRateMax { get; set; }
    /// <summary>
    /// 随机无尽模式数据
    /// </summary>
    /// <returns></returns>
    public static EndlessModeData RandomData()
    {
        int count = ConfigDataT<EndlessModeData>.dataMap.Keys.Count;

        // r must fall in 0..count-1 for a row to be picked; if it is out of range the loop ends on
        // the last row.
        int r = RandomHelper.GetRandom(count);
        EndlessModeData data = null;
        int index = 0;
        foreach (int key in ConfigDataT<EndlessModeData>.dataMap.Keys)
        {
            // data is set before the check, so the loop stops holding the row at index r.
            data = ConfigDataT<EndlessModeData>.dataMap[key];
            if (index == r)
                break;
            index++;
        }
        return data;
    }
}
