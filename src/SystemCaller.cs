/*
 * Reads the channel settings once in the constructor and answers every query from that cached
 * object. A missing file leaves the defaults: 0 and empty strings.
 */
using LitJson;

/// <summary>
/// 渠道SDK桥: the publishing channel's SDK answers from the channel settings shipped with the game
/// (Data/Json/SystemCaller/SystemCaller.json).
/// </summary>
public class SystemCaller : SingletonNoMono<SystemCaller>
{
    private class CallerCfg
    {
        public int GameInSideAct;       // 1 = 游戏内活动开启
        public string AboutInfo = string.Empty;
        public string StateMent = string.Empty;
    }

    private const string CONFIG_PATH = "Data/Json/SystemCaller/SystemCaller.json";
    private CallerCfg mCfg = new CallerCfg();

    public SystemCaller()
    {
        ResTextAsset asset = ObjectLoader.LoadTextAsset(CONFIG_PATH);
        if (asset != null)
        {
            // LitJson fills fields by name, so the JSON keys must match CallerCfg's field names.
            // The text asset is destroyed once parsed.
            mCfg = JsonMapper.ToObject<CallerCfg>(asset.pText.text);
            asset.Destroy();
        }
        else
        {
            Logger.Error("SystemCaller Load Failed!!!! path=" + CONFIG_PATH);
        }
    }

    public int GameInSideAct_Function()
    {
        return mCfg.GameInSideAct;
    }

    public string AboutInfo()
    {
        return mCfg.AboutInfo;
    }

    public string StateMent_Function()
    {
        return mCfg.StateMent;
    }
}
