/*
 * Configuration record for a purchasable gift: an id, GiftName, an integer Price, and OrderInfo
 * and OtherInfo strings. Its base is ConfigDataT<PaymentData>, and fileName holds its resource
 * path.
 */
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// id, GiftName, Price, OrderInfo, OtherInfo
/// </summary>
public class PaymentData : ConfigDataT<PaymentData>
{
	
	const string CONFIG_PATH = "Data/XML/PaymentData";
    public static readonly string fileName = CONFIG_PATH;
    public PaymentData() { }
	
    #region 配置数据加载===============================================================================

	//对应的属性
    public int id { get; set; }
    public string GiftName { get; set; }
    public int Price { get; set; }
    public string OrderInfo { get; set; }
    public string OtherInfo{get;set;}
	#endregion

}
