/*
 * Reads the control fields for online mode from a JSON file into an OnlineCtlCfg_List, held by a
 * shared reader that is created on first use.
 */
using UnityEngine;
using LitJson;
/// <summary>
/// online模式下的ctl
/// </summary>
public class OnlineCtlCfg_List
{
    public string IMEI;
    public string IMSI;
    public string MAC;
    public string versionCode;
    public string channelid;
    public string ActivityType;
}

public class OnlineCtlCfgReader : CfgCollector
{
    private static OnlineCtlCfgReader mInstance;
    private const string CONFIG_PATH = "Data/Json/OnlineLogic/Ctl/OnlineCtl.json";
    public OnlineCtlCfg_List mList = new OnlineCtlCfg_List();

    public static OnlineCtlCfgReader Instance
    {
        get
        {
            // Created on first access, with no locking.
            if (mInstance == null)
            {
                mInstance = new OnlineCtlCfgReader();
            }

            return mInstance;
        }
    }


    protected override void InternalLoadCfg()
    {
        base.InternalLoadCfg();
        ResTextAsset asset = ObjectLoader.LoadTextAsset(CONFIG_PATH);
        if (asset != null)
        {
            // Replaces the whole instance; if the asset is missing, the previous one stays, which
            // at start has every field null.
            mList = JsonMapper.ToObject<OnlineCtlCfg_List>(asset.pText.text);
            asset.Destroy();
        }
        else
        {
            Logger.Error("BL_Attack Load Failed!!!! path=" + CONFIG_PATH);
        }
    }

    /// <summary>
    /// Leaves mList as it is, so values read earlier survive a clear.
    /// </summary>
    protected override void InternalClearCfg()
    {
        base.InternalClearCfg();

    }

}
