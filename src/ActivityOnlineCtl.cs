/*
 * Sends device identity and activity data as JSON to a remote activity server and keeps the parsed
 * replies in public fields for other code to read. Each public action first checks network
 * reachability. If the device is offline, it reports false to its callback at once. Otherwise it
 * starts a chain of coroutines that builds a JsonData payload, stores it in the shared
 * Activity_JsonData field and calls PostData with a UrlType. PostData posts to the matching
 * address and hands the reply text to AnalyzeJsonData, which updates the result fields and fires
 * the pending callback. Context setters such as ServerContextInfo must run before the action that
 * sends their fields.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;
/*
 * 纯服务器控制和通讯
 * 
 * */

using LitJson;

public class ActivityOnlineCtl : MonoSingleton<ActivityOnlineCtl>
{
    public int Phone_Type = 0;

    /// <summary>
    /// Target type for LitJson's JsonMapper.ToObject&lt;T&gt;, which matches JSON keys to member
    /// names, so the reply must use the keys UserEnabled and Probability for these members to be
    /// filled.
    /// </summary>
    private class OBActivityPower
    {
        public int UserEnabled;
        public List<int> Probability;
    }

    #region  【成员】变量

    /** 手机基础数据 */
    public string Phone_IMEI = string.Empty;                          // IMEI
    /// <summary>
    /// Device fields are read only when a payload is built, so they must be filled before any
    /// action starts. Every payload here carries the IMEI; the complaint payload sends only the
    /// IMEI and the channel id, plus its contact fields.
    /// </summary>
    public string Phone_IMSI = string.Empty;                          // IMSI
    public string Phone_MAC = string.Empty;                           // MAC地址
    public string Phone_versionCode = string.Empty;                   // 版本号
    public string Phone_channelid = string.Empty;

    public string Phone_model = string.Empty;
    public string Phone_system = string.Empty;

    public int Random_PackageID = 205;
    /** 手机投诉数据 */
    public string Phone_ActivityType = string.Empty;                  // 活动类型
    public int Phone_AwardID = -1;                                    // 领取奖励的ID
    public string Phone_PhoneNum = string.Empty;                      // 手机号
    public string Phone_serName = string.Empty;                       // 服务类型
    public string Phone_Address = string.Empty;                       // 服务地址

    /// <summary>
    /// Shared payload buffer that each request writes just before calling PostData. PostData
    /// converts it to bytes before its first yield, so a payload only has to stay in place until
    /// that PostData call begins.
    /// </summary>
    private string Activity_JsonData = string.Empty;                  // 要post的json数据

    public string Phone_TouShuContent = string.Empty;                 // 投诉内容
    /** 领奖上传服务器数据 */
    public string Phone_PlayerName = string.Empty;		              // 玩家昵称 
    public string Phone_Awardaddress = string.Empty;		          // 奖品快递地址  
    /// <summary>
    /// Sent as AwardID by ServerActionStart. PhoneBaseJsonBackToServer overwrites it with the id it
    /// submits, so a later claim reuses the last submitted prize id unless it is set again; the
    /// default is -1.
    /// </summary>
    public int Awardid = -1;					                      // 奖品ID 
    /// <summary>
    /// Filled by ExchangeContextInfo and sent by ExchangeStart under the awardCode key.
    /// </summary>
    public string Phone_awardCode = string.Empty;	              

    /** 截止字段 */
    private readonly string ActivityEnabled = "ActivityEnabled";
    /// <summary>
    /// Key strings used both in request payloads and when reading replies. IMEI and imei are
    /// separate keys, as are channelid and channelId: the lowercase imei and channelId appear only
    /// in the complaint payload.
    /// </summary>
    private readonly string UserEnabled = "UserEnabled";

    private readonly string Probability = "Probability";
    private readonly string SaveSuccessful = "SaveSuccessful";

    private readonly string Successful = "Successful";
    private readonly string AwardPrize = "AwardPrize";
    private readonly string isGoods = "isGoods";

    private readonly string clean = "clean";
    private readonly string sumPrice = "sumPrice";

    private readonly string IMEI = "IMEI";
    private readonly string imei = "imei";
    private readonly string IMSI = "IMSI";
    private readonly string MAC = "MAC";
    private readonly string versionCode = "versionCode";
    private readonly string channelid = "channelid";
    private readonly string phone = "phone";
    /// <summary>
    /// The field name differs from its value: the complaint payload sends the player name under the
    /// key "name", while the claim payload uses UserName.
    /// </summary>
    private readonly string Playname = "name";
    private readonly string content = "content";
    private readonly string channelId = "channelId";
    private readonly string UserName = "UserName";
    private readonly string awardCode = "awardCode";
    private readonly string status = "status";
    private readonly string code = "code";

    private readonly string ActivityType = "ActivityType";
    private readonly string AwardID = "AwardID";
    private readonly string PhoneNum = "PhoneNum";
    private readonly string Address = "Address";
    private readonly string userType = "userType";

    /// <summary>
    /// Holds the caller's callback for complaint and activity-check flows. Only the UrlTouShu
    /// branch of AnalyzeJsonData invokes it, and that branch does not clear it, so the stored
    /// delegate stays until one of those flows replaces it.
    /// </summary>
    public System.Action<bool> sAction;
    /// <summary>
    /// Per-request callback that AnalyzeJsonData calls with 1 after handling any reply, including a
    /// failed one, and then sets to null. Callers therefore learn only that the request finished;
    /// the outcome has to be read from the result fields.
    /// </summary>
    public System.Action<int> sAction_inside;

    #endregion

    #region 【状态字符串】
    /// <summary>
    /// Activity names sent as the ActivityType value, which tells the shared status and award
    /// endpoints which activity a request concerns.
    /// </summary>
    public string ExChange = "DuiHuan";
    public string RoundZhuanPan = "ZhuanPan";
    public string GoldenEgg = "eggs";
    public string SummerActivity = "SummerActivity";
    #endregion

    #region 【用户类型等字段】
    /// <summary>
    /// Set from the power reply. It falls back to 1 when parsing that reply throws.
    /// </summary>
    public int i_UserEnabled = 1;
    /// <summary>
    /// The parser replaces this list with the deserialized one rather than filling it in place. It
    /// becomes null when parsing throws, so readers must check for null.
    /// </summary>
    public List<int> l_Probability = new List<int>();

    /// <summary>
    /// Prize text from an exchange reply. It is empty when the reply lacks any of the three keys
    /// the exchange branch requires.
    /// </summary>
    public string s_AwardPrize = string.Empty;
    private int i_isGoods = -1;
    #endregion

    #region 领奖的反馈
    /// <summary>
    /// Filled from a getCode reply. A missing key or a failed request gives status "0" and an empty
    /// code.
    /// </summary>
    public string s_status = string.Empty;
    public string s_code = string.Empty;
    #endregion
    #region 【枚举】
    /// <summary>
    /// Selects both the target address in PostData and the parse branch in AnalyzeJsonData.
    /// UrlSummerPlate is set to 12, so the value 11 is unused. NotThing, or any value without a
    /// case, maps to an empty address.
    /// </summary>
    enum UrlType
    {
        NotThing,
        UrlActivityOpen,
        UrlActivityPower,
        UrlActivityPlate,
        UrlExchange,
        UrlClean,
        Urlupdate,
        UrlTouShu,
        UrlGetCode,
        UrlEggsPower,
        UrlEggPlate,
        UrlSummerPlate = 12
    }
    #endregion
    #region 【服务器接口】
    // 网络状态
    private readonly string urlActivityOpen = "http://app.activity-server.example:9448/act/award.php?act=status";

    private readonly string urlActivityPower = "http://app.activity-server.example:9448/act/award.php?act=click";

    private readonly string urlActivityPlate = "http://app.activity-server.example:9448/act/award.php?act=getAward";

    private readonly string urlExchange = "http://app.activity-server.example:9448/act/award.php?act=exchange";

    private readonly string urlClean = "http://app.activity-server.example:9448/act/award.php?act=clean";

    private readonly string urlupdate = "http://app.activity-server.example:9448/act/award.php?act=query";

    private readonly string urlTouShu = "http://app.activity-server.example:9448/complain/index.php";

    private readonly string urlGetCode = "http://app.activity-server.example:9448/act/award.php?act=getCode";

    private readonly string urlEggsPower = "http://app.activity-server.example:9448/act/award.php?act=eggsclick";

    private readonly string urlEggsPlate = "http://app.activity-server.example:9448/act/award.php?act=getEggsAward";

    /// <summary>
    /// This is the same address as urlActivityPlate. The summer claim differs from the wheel claim
    /// only in the ActivityType it sends and in the parse branch its UrlType selects.
    /// </summary>
    private readonly string urlSummerPlate = "http://app.activity-server.example:9448/act/award.php?act=getAward";
    #endregion

    /****************************************************/
    private bool b_ActivityEnabled = false;
    /****************************************************/
    public bool b_SaveSuccessful = false;
    /****************************************************/
    public bool b_Successful = false;
    /****************************************************/

    private bool TestIt = false;

    #region 【网络启停保证】
    /// <summary>
    /// Tests only whether the device reports a network route. The server can still be unreachable,
    /// and such a request ends in AnalyzeJsonData with empty content.
    /// </summary>
    private bool CheckInternetConnect()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
    #endregion
    #region 【投诉】
    /** 投诉上下文准备 */
    public void TouShuContextInfo(string _Phone_PhoneNum, string _Phone_PlayerName, string _Phone_TouShuContent)
    {
        // Stores the complaint fields. TouShuActionStart reads them when it builds its payload, so
        // this must be called before TouShuAction.
        Phone_PhoneNum = _Phone_PhoneNum;
        Phone_PlayerName = _Phone_PlayerName;
        Phone_TouShuContent = _Phone_TouShuContent;
    }

    /** 投诉动作 */
    public void TouShuAction(System.Action<bool> _saction = null)
    {
        // This same pattern opens every public action. Offline, the callback gets false
        // synchronously and no coroutine starts. Setting the parameter to null afterwards clears
        // only the local copy.
        if (CheckInternetConnect())
        {
            StartCoroutine(TouShuActionState_Data(_saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    private IEnumerator TouShuActionState_Data(System.Action<bool> _saction = null)
    {
        // Stored so that the UrlTouShu branch of AnalyzeJsonData can report back. That branch
        // passes true whenever the reply body is non-empty, whatever it contains.
        sAction = _saction;
        // Yielding 0 resumes on the next frame, so the request always starts at least one frame
        // after the call.
        yield return 0;
        // The callback is forwarded but not invoked further down this chain. The complaint result
        // reaches the caller only through sAction.
        yield return StartCoroutine(TouShuActionStart(_saction));
    }

    private IEnumerator TouShuActionStart(System.Action<bool> _saction = null)
    {
        yield return 0;

        JsonData data = new JsonData();

        // The complaint endpoint receives lowercase imei, name and channelId keys, unlike the
        // award payloads.
        data[imei] = Phone_IMEI;
        data[phone] = Phone_PhoneNum;
        data[Playname] = Phone_PlayerName;
        data[content] = Phone_TouShuContent;

        data[channelId] = Phone_channelid;

        Activity_JsonData = LitJson.JsonMapper.ToJson(data);

        yield return StartCoroutine(PostData(UrlType.UrlTouShu));
    }
    #endregion
    #region 【领取上下文】
    /** 领奖上下文准备 */
    public void ServerContextInfo(string _Phone_PhoneNum, string _Phone_PlayerName, string _Phone_Awardaddress)
    {
        // Stores the claim contact fields that ServerActionStart sends. Call this before
        // ServerAction.
        Phone_PhoneNum = _Phone_PhoneNum;
        Phone_PlayerName = _Phone_PlayerName;
        Phone_Awardaddress = _Phone_Awardaddress;
    }
    /** 领取动作 */
    public void ServerAction(string ACType = "", System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            StartCoroutine(ServerAction_Data(ACType, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    private IEnumerator ServerAction_Data(string ACType, System.Action<bool> _saction = null)
    {
        yield return 0;
        yield return StartCoroutine(ServerActionStart(ACType, _saction));
    }

    private IEnumerator ServerActionStart(string ACType, System.Action<bool> _saction = null)
    {
        yield return 0;

        JsonData data = new JsonData();

        // When TestIt is set, fixed literal values replace the device fields. Otherwise the stored
        // Phone_ fields are sent.
        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "860000000000001";
            data[IMSI] = "460000000000001";
            data[MAC] = "02:00:00:00:00:01";
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }

        data[ActivityType] = ACType;

        // Awardid is not set here. It holds the id from the last plate submission, or -1 if there
        // has been none.
        data[AwardID] = Awardid;
        data[PhoneNum] = Phone_PhoneNum;
        data[UserName] = Phone_PlayerName;
        data[Address] = Phone_Awardaddress;
        Activity_JsonData = LitJson.JsonMapper.ToJson(data);

        // The claim goes to the exchange endpoint. Its reply fills b_Successful, s_AwardPrize and
        // i_isGoods.
        yield return StartCoroutine(PostData(UrlType.UrlExchange));

        // The callback gets true once the request has finished, even after a network error or a
        // refusal. The actual outcome is in b_Successful and s_AwardPrize.
        if (_saction != null)
        {
            _saction(true);
            _saction = null;
        }
    }
    #endregion
    #region【检测】【开关检测】
    /** 检查活动状态 */
    public void CheckActivityState(System.Action<bool> _saction)
    {
        // This runs before the reachability test, so it executes even when the device is offline.
        DataCenter.Instance.PlayerData.ActivityIndexClean();

        if (CheckInternetConnect())
        {
            StartCoroutine(CheckActivityState_Data(_saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    private IEnumerator CheckActivityState_Data(System.Action<bool> _saction)
    {
        sAction = _saction;
        yield return 0;

        // When this returns anything other than 1, no request is made and the fixed indices below
        // are set to false.
        if (SystemCaller.Instance.GameInSideAct_Function() == 1)
        {
            // Each check writes the shared b_ActivityEnabled field through its reply, and its
            // callback reads that field at once. Activity indices are 6 for eggs, 2 for the wheel,
            // 7 for summer and 4 for exchange. Yielding on each nested coroutine keeps the four
            // checks strictly one after another, which the shared field requires.
            yield return StartCoroutine(CheckAcivityOpen(GoldenEgg, UrlType.UrlActivityOpen, (int index) =>
            {
                ActivityFlagCtl(6, b_ActivityEnabled);
            }));
            
            yield return 0;
            if (TestIt)
            {
                yield return StartCoroutine(EggProbability(GoldenEgg, UrlType.UrlEggsPower, (int index) =>
                {
                }));
            }
           yield return StartCoroutine(CheckAcivityOpen(RoundZhuanPan, UrlType.UrlActivityOpen, (int index) =>
           {
               ActivityFlagCtl(2, b_ActivityEnabled);
           }));

            yield return 0;
            if (TestIt)
            {
                yield return StartCoroutine(ZhuanPanProbability(RoundZhuanPan, UrlType.UrlActivityPower, (int index) =>
                {
                }));
            }
            
           yield return StartCoroutine(CheckAcivityOpen(SummerActivity, UrlType.UrlActivityOpen, (int index) =>
           {
               ActivityFlagCtl(7, b_ActivityEnabled);
           }));

            yield return 0;
            
           yield return StartCoroutine(CheckAcivityOpen(ExChange, UrlType.UrlActivityOpen, (int index) =>
           {
               ActivityFlagCtl(4, b_ActivityEnabled);
           }));
           yield return 0;
           // Reports true after all four checks have finished, even if some of them failed. A
           // failed check has already set its activity flag to false.
           if (_saction != null)
           {
               _saction(true);
               _saction = null;
           }
           
        }
        else
        {
            // Sets indices 6, 2, 5 and 4 to false.
            ActivityFlagCtl(6, false);
            ActivityFlagCtl(2, false);
            ActivityFlagCtl(5, false);
            ActivityFlagCtl(4, false);
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
        

        yield return 0;
    }

    /** 领取顺序： 礼包 -> 抽奖 -> 领奖[邮]，在线启动就自动领取礼包和抽奖 */
    #region 【一次性首次在线】
    public void EggProbabilityPowerState(System.Action<bool> _saction)
    {
        if (CheckInternetConnect())
        {
            StartCoroutine(EggProbabilityPower(_saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    /// <summary>
    /// Requests the egg draw counts and then reports true whether or not the request succeeded.
    /// Results are in l_Probability and i_UserEnabled.
    /// </summary>
    private IEnumerator EggProbabilityPower(System.Action<bool> _sactionn = null)
    {
        yield return 0;

        yield return StartCoroutine(EggProbability(GoldenEgg, UrlType.UrlEggsPower, (int index) =>
        {
        }));

        if (_sactionn != null)
        {
            _sactionn(true);
            _sactionn = null;
        }
    }
    #endregion

    /** 1-领取抽奖次数 */
    private IEnumerator EggProbability(string ACType, UrlType urlType, System.Action<int> i_saction = null)
    {

        sAction_inside = i_saction;
        yield return 0;

        // If this returns false, no request is sent and i_saction is not called here.
        if (DataCenter.Instance.PlayerData.ActivityIndexControl(6))
        {
            // The payload holds the device fields plus ActivityType, without the userType key that
            // the status check adds.
            Activity_JsonData = LitJson.JsonMapper.ToJson(PhoneBasePowerJson(ACType));

            // The UrlEggsPower reply replaces l_Probability and i_UserEnabled.
            yield return StartCoroutine(PostData(urlType));

            if (TestIt)
            {
                Debug.LogError("EggProbability=" + MonoSingleton<ActivityOnlineCtl>.Instance.l_Probability);
            }
        }
    }

    /** 2-提交礼包的领取结果 */
    public void EggAwardID(int ID, System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // Submits the egg prize id to the egg award endpoint. The reply sets b_SaveSuccessful.
            StartCoroutine(EggPostAwardID(GoldenEgg, UrlType.UrlEggPlate, ID, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    /** 1-提交领取结果 */
    private IEnumerator EggPostAwardID(string ACType, UrlType urlType, int ID = -1, System.Action<bool> _saction = null)
    {
        yield return 0;
        // PhoneBaseJsonBackToServer also stores ID into Awardid as a side effect.
        Activity_JsonData = LitJson.JsonMapper.ToJson(PhoneBaseJsonBackToServer(ACType, ID));

        yield return StartCoroutine(PostData(urlType));
        if (_saction != null)
        {
            // Reports true after the post whether or not the server saved the result. Check
            // b_SaveSuccessful for the outcome.
            _saction(true);
            _saction = null;
        }
    }

    #region 【一次性首次在线】
    public void ZhuanPanProbabilityPowerState(System.Action<bool> _saction)
    {
        if (CheckInternetConnect())
        {
            StartCoroutine(ZhuanPanProbabilityPower(_saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    private IEnumerator ZhuanPanProbabilityPower(System.Action<bool> _sactionn = null)
    {
        yield return 0;

        // Same flow as the egg version, using the wheel activity name and the UrlActivityPower
        // endpoint.
        yield return StartCoroutine(ZhuanPanProbability(RoundZhuanPan, UrlType.UrlActivityPower, (int index) =>
        {
        }));

        if (_sactionn != null)
        {
            _sactionn(true);
            _sactionn = null;
        }
    }
    #endregion

    /** 1-领取抽奖次数 */
    private IEnumerator ZhuanPanProbability(string ACType, UrlType urlType, System.Action<int> i_saction = null)
    {

        sAction_inside = i_saction;
        yield return 0;

        // Index 2 gates the wheel request, as index 6 gates the egg request.
        if (DataCenter.Instance.PlayerData.ActivityIndexControl(2))
        {
            Activity_JsonData = LitJson.JsonMapper.ToJson(PhoneBasePowerJson(ACType));

            yield return StartCoroutine(PostData(urlType));

            if (TestIt)
            {
                Debug.LogError("ZhuanPanProbability=" + MonoSingleton<ActivityOnlineCtl>.Instance.l_Probability);
            }
        }
    }

    /** 2-提交领取奖励 */
    public void ZhuanPanAwardID(int ID, System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // The wheel claim posts to UrlActivityPlate, whose reply sets b_SaveSuccessful.
            StartCoroutine(ZhuanPanPostAwardID(RoundZhuanPan, UrlType.UrlActivityPlate, ID, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    /** 1-提交领取结果 */
    private IEnumerator ZhuanPanPostAwardID(string ACType, UrlType urlType, int ID = -1, System.Action<bool> _saction = null)
    {
        yield return 0;
        Activity_JsonData = LitJson.JsonMapper.ToJson(PhoneBaseJsonBackToServer(ACType, ID));

        yield return StartCoroutine(PostData(urlType));

        if (_saction != null)
        {
            _saction(true);
            _saction = null;
        }
    }

    #region

    /** 2-提交领取奖励 */
    public void SummerAwardID(int ID, System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            // The summer claim uses UrlSummerPlate. Its address matches the wheel claim's, but it
            // sends SummerActivity as the ActivityType.
            StartCoroutine(SummerPostAwardID(SummerActivity, UrlType.UrlSummerPlate, ID, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    /** 1-提交领取结果 */
    private IEnumerator SummerPostAwardID(string ACType, UrlType urlType, int ID = -1, System.Action<bool> _saction = null)
    {
        yield return 0;
        Activity_JsonData = LitJson.JsonMapper.ToJson(PhoneBaseJsonBackToServer(ACType, ID));

        yield return StartCoroutine(PostData(urlType));

        if (_saction != null)
        {
            _saction(true);
            _saction = null;
        }
    }
    #endregion

    #region 【领取CODE】

    public void ExchangeContextInfo(string _Phone_ExchangeCode)
    {
        // Stores the code that ExchangeStart sends. Call this before ExchangeAction.
        Phone_awardCode = _Phone_ExchangeCode;
    }

    public void ExchangeAction(System.Action<bool> _saction = null)
    {
        if (CheckInternetConnect())
        {
            StartCoroutine(Exchange_Data(ExChange, _saction));
        }
        else
        {
            if (_saction != null)
            {
                _saction(false);
                _saction = null;
            }
        }
    }

    private IEnumerator Exchange_Data(string ACType, System.Action<bool> _saction = null)
    {
        yield return 0;
        yield return StartCoroutine(ExchangeStart(ACType, _saction));
    }

    private IEnumerator ExchangeStart(string ACType, System.Action<bool> _saction = null)
    {
        yield return 0;

        JsonData data = new JsonData();

        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            // This payload sends the exchange code in place of the MAC address.
            data[awardCode] = Phone_awardCode;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "860000000000001";
            data[IMSI] = "460000000000001";
            data[awardCode] = Phone_awardCode;
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }

        Activity_JsonData = LitJson.JsonMapper.ToJson(data);

        // The reply fills s_status and s_code. The callback below gets true regardless of that
        // outcome.
        yield return StartCoroutine(PostData(UrlType.UrlGetCode));
        if (_saction != null)
        {
            _saction(true);
            _saction = null;
        }

    }
    #endregion
    #region 【CheckOpen】

    #region 【具体动作】
    /** 设置活动的开关 */
    private void ActivityFlagCtl(int Ac_index, bool flag = true)
    {
        // Records an activity's on or off state under its index in the player data.
        DataCenter.Instance.PlayerData.ActivityIndexAdd(Ac_index, flag);
    }
    #endregion

    #region 【POST数据准备】

    #region 【服务器检查基本状态通用数据】
    private JsonData PhoneBaseJson(string ACType)
    {
        JsonData data = new JsonData();

        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
            // userType is sent as the string "2", not as a number. It appears only in the
            // status-check payload.
            data[userType] = "2";
        }
        else
        {
            data[IMEI] = "860000000000001";
            data[IMSI] = "460000000000001";
            data[MAC] = "02:00:00:00:00:01";
            data[versionCode] = "100";
            data[channelid] = "6000001";
            data[userType] = "2";
        }

        data[ActivityType] = ACType;

        return data;
    }

    private JsonData PhoneBasePowerJson(string ACType)
    {
        JsonData data = new JsonData();

        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "860000000000001";
            data[IMSI] = "460000000000001";
            data[MAC] = "02:00:00:00:00:01";
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }

        data[ActivityType] = ACType;

        return data;
    }

    #endregion

    #region 【服务器基本领取通用数据】
    private JsonData PhoneBaseJsonBackToServer(string ACType, int id)
    {
        JsonData data = new JsonData();

        if (!TestIt)
        {
            data[IMEI] = Phone_IMEI;
            data[IMSI] = Phone_IMSI;
            data[MAC] = Phone_MAC;
            data[versionCode] = Phone_versionCode;
            data[channelid] = Phone_channelid;
        }
        else
        {
            data[IMEI] = "860000000000001";
            data[IMSI] = "460000000000001";
            data[MAC] = "02:00:00:00:00:01";
            data[versionCode] = "100";
            data[channelid] = "6000001";
        }

        data[ActivityType] = ACType;
        // Side effect: the submitted id becomes the Awardid that a later ServerAction sends.
        Awardid = id;

        data[AwardID] = id;


        return data;
    }

    #endregion
    #endregion

    /** 1-首次活动检查 */
    private IEnumerator CheckAcivityOpen(string ACType, UrlType urlType, System.Action<int> i_saction = null)
    {

        // Set before the first yield so that the status reply's callback is the one
        // AnalyzeJsonData fires. A second request starting before this one finishes would
        // overwrite it.
        sAction_inside = i_saction;
        yield return 0;
        Activity_JsonData = LitJson.JsonMapper.ToJson(PhoneBaseJson(ACType));

        yield return StartCoroutine(PostData(urlType));

    }

    /** 2-领取或下架之后登出服务器  */
    private IEnumerator CheckActivityClean(string ACType, UrlType urlType, int Ac_index, System.Action<int> i_saction = null)
    {

        sAction_inside = i_saction;
        yield return 0;

        if (DataCenter.Instance.PlayerData.ActivityIndexControl(Ac_index))
        {
            yield return StartCoroutine(PostData(urlType));
        }

    }
    #endregion
    #endregion

    #region 【发送数据分析】

    private IEnumerator PostData(UrlType uType)
    {

        // The header dictionary declares the body as JSON. Passing a body to WWW makes it a POST
        // request.
        Dictionary<string, string> JsonDic = new Dictionary<string, string>();
        JsonDic.Add("Content-Type", "application/json");
        if (TestIt)
        {
            Debug.LogError("Activity_JsonData=" + Activity_JsonData);
        }
        // The payload is encoded here, before any yield, so later writes to Activity_JsonData
        // cannot change this request.
        byte[] post_data = System.Text.Encoding.UTF8.GetBytes(Activity_JsonData);
        string t_urt = string.Empty;

        switch (uType)
        {
            case UrlType.UrlActivityOpen: t_urt = urlActivityOpen; break;
            case UrlType.UrlActivityPower: t_urt = urlActivityPower; break;
            case UrlType.UrlActivityPlate: t_urt = urlActivityPlate; break;
            case UrlType.UrlExchange: t_urt = urlExchange; break;
            case UrlType.UrlClean: t_urt = urlClean; break;
            case UrlType.Urlupdate: t_urt = urlupdate; break;
            case UrlType.UrlTouShu: t_urt = urlTouShu; break;
            case UrlType.UrlGetCode: t_urt = urlGetCode; break;
            case UrlType.UrlEggsPower: t_urt = urlEggsPower; break;
            case UrlType.UrlEggPlate: t_urt = urlEggsPlate; break;
            case UrlType.UrlSummerPlate: t_urt = urlSummerPlate; break;
            default:
                // An unmapped type gives an empty address.
                t_urt = string.Empty;
                break;
        }


        WWW www = new WWW(t_urt, post_data, JsonDic);
        yield return www;

        // Any transport or HTTP error is passed on as empty content, which AnalyzeJsonData treats
        // as a failed request.
        if (www.error != null)
        {
            AnalyzeJsonData(string.Empty, uType);
        }
        else
        {
            AnalyzeJsonData(www.text, uType);
        }
        // Disposing frees the request's native resources once the reply has been handled.
        www.Dispose();
        yield return 0;
    }

    private void AnalyzeJsonData(string content, UrlType uType)
    {
        if (TestIt)
        {
            Debug.LogError("content=" + content + " utype=" + uType);
        }

        // An empty answer is a failed request. Text that is not a JSON object is read as one.
        bool answered = !string.IsNullOrEmpty(content);
        if (!answered || !IsJsonObject(content))
        {
            content = "{\"NoJsonContent\":true}";
        }



        switch (uType)
        {
            case UrlType.UrlActivityOpen:
                LitJson.JsonData tJsonData_1 = LitJson.JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(tJsonData_1, ActivityEnabled))
                {
                    // bool.Parse ignores case, so a JSON true, which LitJson prints as "True",
                    // parses. Any text that is not a boolean throws FormatException, which ends
                    // the coroutine before any callback fires.
                    b_ActivityEnabled = bool.Parse(tJsonData_1[ActivityEnabled].ToString());
                }
                else
                {
                    b_ActivityEnabled = false;
                }

                break;

            case UrlType.UrlActivityPower:
                OBActivityPower tAActivityPower = new OBActivityPower();
                try
                {
                    // Clearing empties the old list object itself, so any code still holding that
                    // reference sees it emptied even when parsing then fails.
                    if (l_Probability != null)
                    {
                        l_Probability.Clear();
                    }
                    tAActivityPower = LitJson.JsonMapper.ToObject<OBActivityPower>(content);
                    l_Probability = tAActivityPower.Probability;
                    i_UserEnabled = tAActivityPower.UserEnabled;
                }
                catch
                {
                    // A failed parse leaves no list at all. i_UserEnabled returns to its default
                    // of 1.
                    l_Probability = null;
                    i_UserEnabled = 1;
                }

                break;
            case UrlType.UrlActivityPlate:
                LitJson.JsonData SaJson = LitJson.JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(SaJson, SaveSuccessful))
                {
                    b_SaveSuccessful = bool.Parse(SaJson[SaveSuccessful].ToString());
                }
                else
                {
                    b_SaveSuccessful = false;
                }

                break;
            case UrlType.UrlExchange:
                LitJson.JsonData excJson = LitJson.JsonMapper.ToObject(content);
                // All three keys must be present. A reply with only some of them counts as a
                // failure.
                if (CheckJsonDataHasKey(excJson, Successful)
                    && CheckJsonDataHasKey(excJson, AwardPrize)
                    && CheckJsonDataHasKey(excJson, isGoods))
                {
                    b_Successful = bool.Parse(excJson[Successful].ToString());
                    s_AwardPrize = excJson[AwardPrize].ToString();
                    // int.Parse throws if isGoods is not an integer, and the exception ends the
                    // coroutine.
                    i_isGoods = int.Parse(excJson[isGoods].ToString());
                }
                else
                {
                    b_Successful = false;
                    s_AwardPrize = string.Empty;
                    i_isGoods = 1;
                }

                break;
            case UrlType.UrlClean:
                LitJson.JsonData cleanJson = LitJson.JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(cleanJson, clean) && CheckJsonDataHasKey(cleanJson, sumPrice))
                {

                }
                break;
            case UrlType.Urlupdate:

                break;
            case UrlType.UrlTouShu:
                if (sAction != null)
                {
                    // True means only that a non-empty body arrived, even one that was not JSON.
                    sAction(answered);
                }
                break;
            case UrlType.UrlGetCode:
                LitJson.JsonData excGetJson = LitJson.JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(excGetJson, status) && CheckJsonDataHasKey(excGetJson, code))
                {
                    s_status = excGetJson[status].ToString();
                    s_code = excGetJson[code].ToString();
                }
                else
                {
                    // "0" stands for a failed or incomplete getCode reply.
                    s_status = "0";
                    s_code = string.Empty;
                }

                break;

            case UrlType.UrlEggsPower:
                OBActivityPower tAActivityPower1 = new OBActivityPower();
                try
                {
                    if (l_Probability != null)
                    {
                        l_Probability.Clear();
                    }
                    tAActivityPower1 = LitJson.JsonMapper.ToObject<OBActivityPower>(content);
                    l_Probability = tAActivityPower1.Probability;
                    i_UserEnabled = tAActivityPower1.UserEnabled;
                }
                catch
                {
                    l_Probability = null;
                    i_UserEnabled = 1;
                }

                break;
            case UrlType.UrlEggPlate:
                LitJson.JsonData SaJson1 = LitJson.JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(SaJson1, SaveSuccessful))
                {
                    b_SaveSuccessful = bool.Parse(SaJson1[SaveSuccessful].ToString());
                }
                else
                {
                    b_SaveSuccessful = false;
                }

                break;
            case UrlType.UrlSummerPlate:
                LitJson.JsonData SaJson2 = LitJson.JsonMapper.ToObject(content);
                if (CheckJsonDataHasKey(SaJson2, SaveSuccessful))
                {
                    b_SaveSuccessful = bool.Parse(SaJson2[SaveSuccessful].ToString());
                }
                else
                {
                    b_SaveSuccessful = false;
                }

                break;
            default:

                break;
        }


        // This runs for every type, whether the reply succeeded or failed, and is cleared so each
        // pending callback fires once.
        if (sAction_inside != null)
        {
            sAction_inside(1);
            sAction_inside = null;
        }
    }
    #endregion

    /** 数据检查 */
    private bool CheckJsonDataHasKey(LitJson.JsonData _jsondata, string key)
    {
        bool R = false;

        // LitJson's JsonData implements IDictionary, so Contains checks the object's keys. A null
        // argument returns false.
        IDictionary _temp = _jsondata;

        if (_temp == null)
        {
            return R;
        }

        if (_temp.Contains(key))
        {
            R = true;
        }

        return R;
    }

    /** 是否是JSON对象 */
    private bool IsJsonObject(string text)
    {
        // Valid JSON that is not an object, such as "[1]" or "5", parses but fails the IsObject
        // test. Unparseable text raises JsonException, which is turned into false.
        try
        {
            LitJson.JsonData data = LitJson.JsonMapper.ToObject(text);
            return data != null && data.IsObject;
        }
        catch (LitJson.JsonException)
        {
            return false;
        }
    }

    public void DebugPhoneInformation()
    {
        // Writes the five stored device fields to the log in a single entry.
        Debug.LogError("Phone_IMEI=" + Phone_IMEI + "\n Phone_IMSI=" + Phone_IMSI + "\n Phone_MAC=" + Phone_MAC + "\n Phone_versionCode=" + Phone_versionCode + "\n Phone_channelid=" + Phone_channelid);
    }
}
