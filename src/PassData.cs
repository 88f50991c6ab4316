/*
 * Configuration record for a level pass, with ConfigDataT<PassData> as its base and its resource
 * path exposed as fileName. It has no id property. BattleSpaceId and MapId sit alongside harm,
 * reward, rate, music, star and screen-position values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class PassData : ConfigDataT<PassData>
{
    const string CONFIG_PATH = "Data/XML/DLXML/DLPassData";
    public static readonly string fileName = CONFIG_PATH;

    public PassData() { }

    #region 配置数据加载===============================================================================

    //对应的属性
    public int BattleSpaceId { get; set; }
    public int MapId { get; set; }

    public int HangHarm { get; set; }

    public int passRewards { get; set; }

    public int RunRate { get; set; }

    /// <summary>
    /// gameMode and dieFly map int to int, while the award fields and beforePass are int lists.
    /// </summary>
    public Dictionary<int,int> gameMode { get; set; }
    public Dictionary<int,int> dieFly { get; set; }
    public string star2Content { get; set; }
    public string star3Content { get; set; }
    public string BGMusic { get; set; }
    /// <summary>
    /// Each star level has a paired int and value, plus its text in star2Content or star3Content.
    /// </summary>
    public int twoStar { get; set; }
    public int twoStarValue { get; set; }
    public int threeStar { get; set; }
    public int threeStarValue { get; set; }
    public List<int> mainAward { get; set; }
    public List<int> selectAward { get; set; }
    public List<int> failureAward { get; set; }
    public List<int> fallAward { get; set; }
    public List<int> beforePass { get; set; }
    public List<int> starAward { get; set; }
    public List<int> free1Award { get; set; }
    public List<int> free2Award { get; set; }
    public int PositionX { get; set; }
    public int PositionY { get; set; }
    #endregion
}
