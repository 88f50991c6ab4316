/*
 * Payload classes that all derive from HttpDataBase. GetUserData carries a user id. UserData
 * carries phone details read from ActivityOnlineCtl and an isGain flag. OfficialData replies with
 * an int Result, and CodeData replies with an image URL.
 */
using UnityEngine;

/// <summary>
/// 获取用户信息
/// </summary>
public class GetUserData : HttpDataBase
{
    public string uid = "00000000000000000000000000000000";
}
public class UserData : HttpDataBase
{
    /// <summary>
    /// Field initializers run when a UserData is constructed, so each field takes the
    /// ActivityOnlineCtl.Instance value current at that moment; later reassignments there do not
    /// reach an existing object.
    /// </summary>
    public string imsi = ActivityOnlineCtl.Instance.Phone_IMSI;          //手机IMSI类型
    public string imei = ActivityOnlineCtl.Instance.Phone_IMEI;        //手机 序列号 类型
    public string channelld = ActivityOnlineCtl.Instance.Phone_channelid;   //用户所属渠道       
    public string versionCode = ActivityOnlineCtl.Instance.Phone_versionCode;         //版本
    public string model = ActivityOnlineCtl.Instance.Phone_model;            //用户手机型号        
    public string system = ActivityOnlineCtl.Instance.Phone_system;                 //android
    public int isGain;
}

public class OfficialData : HttpDataBase
{
    public int Result;
}

public class CodeData : HttpDataBase
{
    public string imgUrl;
}
