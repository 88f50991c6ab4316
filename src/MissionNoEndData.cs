/*
 * Declares two configuration record types, each with its own resource path exposed as fileName.
 * MissionNoEndData holds a mission's type id, order, icon, text, reward type and value, and a
 * parameter. NoendMissionType pairs an id with an icon.
 */
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// id, missionTypeId,order,missionIcon,missionContent,rewardType,rewardValue,parameter
/// </summary>
public class MissionNoEndData : ConfigDataT<MissionNoEndData>
{
    const string CONFIG_PATH = "Data/XML/MissionNoEndData";
    public static readonly string fileName = CONFIG_PATH;

    public MissionNoEndData() { }

    #region 配置数据加载===============================================================================

    //对应的属性
    public int id { get; set; }
    public int missionTypeId { get; set; }
    public int order { get; set; }
    public int missionIcon { get; set; }
    public string missionContent { get; set; }
    /// <summary>
    /// A single rewardType and rewardValue pair means each mission record carries exactly one
    /// reward.
    /// </summary>
    public int rewardType { get; set; }
    public int rewardValue { get; set; }
    public int parameter { get; set; }
    #endregion
}

/// <summary>
/// id, missionIcon
/// </summary>
public class NoendMissionType : ConfigDataT<NoendMissionType>
{
    const string CONFIG_PATH = "Data/XML/NoendMissionType";
    public static readonly string fileName = CONFIG_PATH;

    public NoendMissionType() { }

    #region 配置数据加载===============================================================================

    //对应的属性
    public int id { get; set; }
    public int missionIcon { get; set; }

    #endregion
}
