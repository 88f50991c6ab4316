/*
 * Configuration record for an activity entry, with settable id, Reward, Tip, Time and
 * ActivityTimeID properties. Its base is ConfigDataT<FifthActivityData>, and fileName exposes the
 * CONFIG_PATH resource path as a public static field.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// id, Reward, Tip, Time, ActivityTimeID
/// </summary>
public class FifthActivityData : ConfigDataT<FifthActivityData>
{
	
	const string CONFIG_PATH = "Data/XML/FifthActivityData";
    public static readonly string fileName = CONFIG_PATH;
    public FifthActivityData() { }
	
    #region 配置数据加载===============================================================================

	//对应的属性
    public int id { get; set; }
    public Dictionary<int, int> Reward { get; set; }
    public string Tip { get; set; }
    public int Time { get; set; }
    public int ActivityTimeID{get;set;}
	#endregion

}
