/*
 * Drives a multi-tab activity window with up to three live pages: a weighted prize wheel, an
 * egg-spending goods shop and a redemption-code exchange. OnCreate looks up every widget once, and
 * OnShow rebuilds per-show state: it resets the daily free spin, fills the wheel slots and shop
 * items from config tables, and picks the open tab from which activities are enabled. A wheel spin
 * runs PlatePlay, then Act01_PointerRotationStart, then Act01_PointerRotationFinish, then a
 * delayed reward coroutine, with the chosen slot carried in Dl1Activity_index. The isInAction flag
 * is shared by all three pages: it blocks clicks while a spin, exchange or purchase is pending,
 * and each async path clears it when it ends. While the panel is shown, a PlayerData watcher keeps
 * the egg count text current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UGUI;
using DG.Tweening;

public class DLActiviyPanel : UIBoxBase
{
    private UIButtonDot2 Btn01;
    private UIButtonDot2 Btn02;
    private UIButtonDot2 Btn03;
    private UIButtonDot2 Btn04;
    private UIButtonDot2 Btn05;

    private Transform Tf01;
    private Transform Tf02;
    private Transform Tf03;
    private Transform Tf04;
    private Transform Tf05;

    private UIButton CloseBtn;
    /// <summary>
    /// Shared busy lock. BtnClick, OnPageClick and OnBuyGoodsSuceess return at once while it is
    /// true. Every success or failure callback of the async flows must reset it, or the whole panel
    /// stays unresponsive until the next show or hide.
    /// </summary>
    private bool isInAction = false;

    /// <summary>
    /// The selected tab. Its int value is matched against list position plus one in SetPagesBtn, so
    /// Activity01 must equal 1 through Activity05 equal 5.
    /// </summary>
    private EnumDataDef.DLActivityPage onShowPage { get; set; }
    /// <summary>
    /// BtnPages and ImgPages are parallel lists. Index i in one must be the same tab as index i in
    /// the other, which holds because OnCreate adds both in 01 to 05 order.
    /// </summary>
    private List<UIButtonDot2> BtnPages = new List<UIButtonDot2>();
    private List<Transform> ImgPages = new List<Transform>();

    #region Act01
    private Transform Act01_Effect;
    private UIButton Act01_Sure;
    private Transform Act01_Pointer;
    private UIText Act01_Consume;
    private UITweenRotation Act01_PointerRotation;
    /// <summary>
    /// Filled in OnShow, one entry per DL1ActivityData row, in config iteration order.
    /// </summary>
    private List<UIImageBoxDot> Act01_ElementList = new List<UIImageBoxDot>();
    private InputField Act01_InputField;
    /// <summary>
    /// Format string for sprite paths; {0} takes a sprite name such as the free or paid pointer
    /// image.
    /// </summary>
    private const string ActivityImagesPath = "Image/DLActiviyPanel/{0}";
    private UIImage Act01_PointerInfo;
    #endregion

    #region Act02
    private UIText Act02_EggNum;
    private UIButton Act02_Sure;
    private GameObject GoodsSample;
    #endregion

    #region Act03
    private UIButton Act03_Sure;
    private InputField Act03_InputField;
    #endregion

    protected override void OnCreate()
    {
        base.OnCreate();
        CloseBtn = GetElement<UIButton>("CloseBtn");
        CloseBtn.OnBindEventClick(BtnClick);

        Btn01 = GetElement<UIButtonDot2>("Tab/ButtonList/Btn01");
        Btn01.OnBindEventClick(OnPageClick);
        Btn02 = GetElement<UIButtonDot2>("Tab/ButtonList/Btn02");
        Btn02.OnBindEventClick(OnPageClick);
        Btn03 = GetElement<UIButtonDot2>("Tab/ButtonList/Btn03");
        Btn03.OnBindEventClick(OnPageClick);
        Btn04 = GetElement<UIButtonDot2>("Tab/ButtonList/Btn04");
        Btn04.OnBindEventClick(OnPageClick);
        // Tabs 04 and 05 start hidden. OnShow toggles only tabs 01 to 03.
        Btn04.gameObject.SetActive(false);
        Btn05 = GetElement<UIButtonDot2>("Tab/ButtonList/Btn05");
        Btn05.OnBindEventClick(OnPageClick);
        Btn05.gameObject.SetActive(false);
        BtnPages.Add(Btn01);
        BtnPages.Add(Btn02);
        BtnPages.Add(Btn03);
        BtnPages.Add(Btn04);
        BtnPages.Add(Btn05);

        Tf01 = transform.Find("Tab/ImgList/Act01");
        Tf02 = transform.Find("Tab/ImgList/Act02");
        Tf03 = transform.Find("Tab/ImgList/Act03");
        Tf04 = transform.Find("Tab/ImgList/Act04");
        Tf05 = transform.Find("Tab/ImgList/Act05");
        ImgPages.Add(Tf01);
        ImgPages.Add(Tf02);
        ImgPages.Add(Tf03);
        ImgPages.Add(Tf04);
        ImgPages.Add(Tf05);

        #region Act01

        Act01_Effect = transform.Find("Tab/ImgList/Act01/RoundPlate/Bg/UI_10024");

        Act01_Consume = GetElement<UIText>("Tab/ImgList/Act01/RoundPlate/PointerInfo/Num");
        // Shows the diamond cost once at creation. PlatePlay deducts this same dl1ActivityDiamond
        // value for a paid spin.
        Act01_Consume.SetText(SingletonNoMono<DLGameGlobalData>.Instance.dl1ActivityDiamond.ToString());

        Act01_Sure = GetElement<UIButton>("Tab/ImgList/Act01/RoundPlate/PointerInfo");
        Act01_Sure.OnBindEventClick(BtnClick);
        Act01_Pointer = transform.Find("Tab/ImgList/Act01/RoundPlate/Pointer");
        Act01_PointerRotation = Act01_Pointer.GetComponent<UITweenRotation>();
        Act01_PointerInfo = GetElement<UIImage>("Tab/ImgList/Act01/RoundPlate/PointerInfo/Info");
        Act01_InputField = transform.Find("Tab/ImgList/Act01/InputField").GetComponent<InputField>();
        #endregion

        #region Act02
        Act02_EggNum = GetElement<UIText>("Tab/ImgList/Act02/Egg/EggNums");
        Act02_Sure = GetElement<UIButton>("Tab/ImgList/Act02/Sure");
        Act02_Sure.OnBindEventClick(BtnClick);
        GoodsSample = transform.Find("Tab/ImgList/Act02/ShopScroll/Content/GoodsItem").gameObject;


        // Both buttons route to ButtonTest, which tells them apart by GameObject name.
        GetElement<UIButton>("Tab/ImgList/Act02/AddEgg").OnBindEventClick(ButtonTest);
        GetElement<UIButton>("Tab/ImgList/Act02/MinusEgg").OnBindEventClick(ButtonTest);
        #endregion

        #region Act03
        Act03_Sure = GetElement<UIButton>("Tab/ImgList/Act03/Sure");
        Act03_Sure.OnBindEventClick(BtnClick);
        Act03_InputField = transform.Find("Tab/ImgList/Act03/InputField").GetComponent<InputField>();
        #endregion
    }

    protected override void OnShow()
    {
        base.OnShow();

        // The egg count listener is registered here and removed in OnHide, so it only updates the
        // text while the panel is open.
        BindingWatcher_OnShow();

        PlayerData tempData = DataCenter.Instance.PlayerData;

        // Only the Act01 input is cleared on show. Act03's code field is cleared only after a
        // successful exchange.
        Act01_InputField.text = string.Empty;

        // Daily reset of the free spin. The year check covers rollover: a stored day 365 with a
        // current day 1 of a later year fails the first test but passes the second. After the
        // reset the time is stamped and state 1 (free available) is saved.
        if (DateTime.Now.DayOfYear > tempData.DL1ActivityTime.DayOfYear ||
                System.DateTime.Now.Year > tempData.DL1ActivityTime.Year)
        {
            tempData.DL1ActivityTime = System.DateTime.Now;
            tempData.DL1ActivityFreeState = 1;
            tempData.SaveConfigData();
        }

        // Must run after the reset above so the pointer shows the free or paid sprite for the
        // current state.
        Act01_PointerInfoControl();

        Act01_PointerRotation.ResetToBeginning();

        // Cleared before refilling so repeated shows do not append duplicate slot widgets.
        Act01_ElementList.Clear();
        foreach (KeyValuePair<int, DL1ActivityData> item in ConfigDataT<DL1ActivityData>.dataMap)
        {
            // Config keys are 1-based while slot widgets are 0-based, so key 1 binds ElementP0 and
            // key 12 binds ElementP11.
            UIImageBoxDot element = GetElement<UIImageBoxDot>(string.Format("Tab/ImgList/Act01/RoundPlate/ElementP{0}", item.Key - 1));
            DL1ActivityData dl1ActivityData = ConfigDataT<DL1ActivityData>.dataMap[item.Key];

            int serverId = dl1ActivityData.propServerId;
            string num = dl1ActivityData.propNum;
            string type = dl1ActivityData.propId;

            element.InitInfo(num, type, serverId);
            Act01_ElementList.Add(element);
        }

        //Goods
        RemoveDynamicElements(true, 0);
        // RemoveDynamicElements above drops items cloned on an earlier show. The list is emptied
        // with it so OnBuyGoodsSuceess only scans the live items.
        GoodsItemList.Clear();
        foreach (KeyValuePair<int, DL2ActivityData> item in ConfigDataT<DL2ActivityData>.dataMap)
        {
            // Each DL2ActivityData row clones GoodsSample under a unique name. SetUI must run
            // before Show and before any click, because it sets the id that the click handler and
            // HadGet index with.
            GoodsItem goods = AddElement<GoodsItem>(GoodsSample, string.Format("GoodsItem{0}", item.Key));
            goods.SetUI(item.Key);
            goods.OnGoodBuySucess = OnBuyGoodsSuceess;
            goods.Show();
            GoodsItemList.Add(goods);
        }

        // Initial egg count. Later changes arrive through Prop_BindingWatcher.
        Act02_EggNum.SetText(DataCenter.Instance.PlayerData.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownEgg].ToString());

        // The three checks run in the order 03, 02, 01, and each passing check overwrites
        // onShowPage, so the lowest enabled tab wins. For example, if 4 and 2 pass and 7 fails,
        // Activity01 is shown. A page set earlier, such as through SetStateData, survives only
        // when all three fail.
        if (tempData.ActivityIndexControl(4))
        {
            Btn03.gameObject.SetActive(true);
            onShowPage = EnumDataDef.DLActivityPage.Activity03;
        }
        else
        {
            Btn03.gameObject.SetActive(false);
        }

        if (tempData.ActivityIndexControl(7))
        {
            Btn02.gameObject.SetActive(true);
            onShowPage = EnumDataDef.DLActivityPage.Activity02;
        }
        else
        {
            Btn02.gameObject.SetActive(false);
        }

        if (tempData.ActivityIndexControl(2))
        {
            Btn01.gameObject.SetActive(true);
            onShowPage = EnumDataDef.DLActivityPage.Activity01;
        }
        else
        {
            Btn01.gameObject.SetActive(false);
        }

        // Clears any lock left from a flow that was still pending when the panel was last hidden.
        isInAction = false;
        RefreshUI();
    }

    public override void SetStateData(object data, UIBoxBase box = null)
    {
        // Expects a boxed int matching an EnumDataDef.DLActivityPage value. Other payload types
        // throw InvalidCastException at the unboxing cast.
        onShowPage = (EnumDataDef.DLActivityPage)((int)data);
    }

    protected override void OnHide()
    {
        BindingWatcher_OnHide();
        // Releases the lock on hide. A callback still pending from a spin or exchange may clear it
        // again later.
        isInAction = false;
    }

    /// <summary>
    /// Starts a wheel spin. isInAction is already set by BtnClick, and every branch that does not
    /// start the rotation clears it here.
    /// </summary>
    IEnumerator PlatePlay()
    {
        yield return 0;

        MonoSingleton<ActivityOnlineCtl>.Instance.ZhuanPanProbabilityPowerState((flag) =>
        {
            if (flag)
            {
                // A spin proceeds only when the server check succeeds and i_UserEnabled is -1. The
                // weights in xList are refreshed just before use so PlateActivityRandom draws with
                // current server probabilities.
                if (MonoSingleton<ActivityOnlineCtl>.Instance.i_UserEnabled == -1)
                {
                    xList = ListNums();

                    PlayerData pd = DataCenter.Instance.PlayerData;

                    // A free spin moves the state from 1 to 2 and saves before rotating, so the
                    // free spin is used up even if the later award call fails.
                    if (pd.DL1ActivityFreeState == 1)
                    {
                        pd.DL1ActivityFreeState = 2;
                        pd.SaveConfigData();
                        Act01_PointerRotationStart();
                    }
                    else
                    {
                        // Paid spin: MinusProp returning true means the diamonds were taken. On
                        // false, GiftClick(205) is opened and the lock is released.
                        if (pd.MinusProp((int)EnumDataDef.DLPropDataName.owndiamond, SingletonNoMono<DLGameGlobalData>.Instance.dl1ActivityDiamond) == true)
                        {
                            Act01_PointerRotationStart();
                        }
                        else
                        {
                            UIManager.Instance.GiftClick(205);
                            isInAction = false;
                        }
                    }
                }
                else
                {
                    TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "请稍后再试!", null);
                    DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(tipData);
                    panel.Show();
                    isInAction = false;
                }
            }
            else
            {
                TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "请稍后再试!", null);
                DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(tipData);
                panel.Show();
                isInAction = false;
            }

        });
    }

    private void BtnClick(GameObject go)
    {
        // Ignores every button, Close included, while a spin or exchange is pending.
        if (isInAction == true)
            return;

        if (CloseBtn.gameObject == go)
        {
            Hide();
        }
        else if (Act01_Sure.gameObject == go)
        {
            // Set before the coroutine starts so a second tap in the same frame cannot launch a
            // second spin.
            isInAction = true;
            StartCoroutine(PlatePlay());
        }
        else if (Act02_Sure.gameObject == go)
        {

        }
        else if (Act03_Sure.gameObject == go)
        {
            // An empty code only shows a tip and never takes the lock.
            if (Act03_InputField.text.Equals(string.Empty))
            {
                TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "请输入兑换码!", null);
                DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(tipData);
                panel.Show();
            }
            else
            {
                // Held until the ExchangeAction callback, which clears it at its end on every
                // path.
                isInAction = true;

                MonoSingleton<ActivityOnlineCtl>.Instance.ExchangeContextInfo(Act03_InputField.text);
                MonoSingleton<ActivityOnlineCtl>.Instance.ExchangeAction((flag) =>
                {
                    if (flag)
                    {
                        // Success also needs a non-empty s_code, which ActivityGift parses as a
                        // reward list.
                        if (MonoSingleton<ActivityOnlineCtl>.Instance.s_status.Equals("1")) //status=1 兑换成功
                        {
                            Act03_InputField.text = string.Empty;
                            string type = MonoSingleton<ActivityOnlineCtl>.Instance.s_code;
                            if (type.Equals(string.Empty))
                            {
                                TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "暂时兑换无效!", null);
                                DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(tipData);
                                panel.Show();
                            }
                            else
                            {
                                ActivityGift(type);
                            }
                        }
                        else
                        {
                            TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "兑换无效!", null);
                            DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(tipData);
                            panel.Show();
                        }
                    }
                    else
                    {
                        TipData tipData = new TipData(EnumDataDef.TipType.Confirm, "兑换无效!", null);
                        DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(tipData);
                        panel.Show();
                    }

                    isInAction = false;
                });
            }
        }
    }

    private void OnPageClick(GameObject go)
    {
        if (isInAction == true)
            return;

        bool isChange = false;
        // Tabs are told apart by GameObject name, so the hierarchy names must stay Btn01 to Btn05.
        // Clicking the already-open tab changes nothing and skips the refresh.
        if (go.name.Equals("Btn01"))
        {
            if (onShowPage != EnumDataDef.DLActivityPage.Activity01)
            {
                onShowPage = EnumDataDef.DLActivityPage.Activity01;
                isChange = true;
            }
        }
        else if (go.name.Equals("Btn02"))
        {
            if (onShowPage != EnumDataDef.DLActivityPage.Activity02)
            {
                onShowPage = EnumDataDef.DLActivityPage.Activity02;
                isChange = true;
            }
        }
        else if (go.name.Equals("Btn03"))
        {
            if (onShowPage != EnumDataDef.DLActivityPage.Activity03)
            {
                onShowPage = EnumDataDef.DLActivityPage.Activity03;
                isChange = true;
            }
        }
        else if (go.name.Equals("Btn04"))
        {
            if (onShowPage != EnumDataDef.DLActivityPage.Activity04)
            {
                onShowPage = EnumDataDef.DLActivityPage.Activity04;
                isChange = true;
            }
        }
        else if (go.name.Equals("Btn05"))
        {
            if (onShowPage != EnumDataDef.DLActivityPage.Activity05)
            {
                onShowPage = EnumDataDef.DLActivityPage.Activity05;
                isChange = true;
            }
        }

        if (isChange == true)
            RefreshUI();
    }

    private void RefreshUI()
    {
        SetPagesBtn();
    }

    private void SetPagesBtn()
    {
        for (int i = 0; i < BtnPages.Count; i++)
        {
            // Example: onShowPage value 2 matches i = 1, which highlights Btn02 and activates
            // Act02, and every other tab is hidden.
            if (i + 1 == (int)onShowPage)
            {
                BtnPages[i].ShowAndHide(true);
                ImgPages[i].gameObject.SetActive(true);
            }
            else
            {
                BtnPages[i].ShowAndHide(false);
                ImgPages[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 粒子特效层级SortingLayer,SortingOrder
    /// </summary>
    /// <param name="go">特效</param>
    public void ParticleRendererLayer(GameObject go, UIBoxBase uiBoxBase, int addLayer = 0)
    {
        // Copies the canvas sorting layer to each child renderer and sets its order to the canvas
        // order plus addLayer, so particles draw relative to this panel's canvas.
        // GetComponentsInChildren without arguments skips inactive children.
        Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
        if (renderers != null && uiBoxBase != null)
        {
            foreach (Renderer r in renderers)
            {
                r.sortingLayerName = uiBoxBase.pCanvas.sortingLayerName;
                r.sortingOrder = uiBoxBase.pCanvas.sortingOrder + addLayer;
            }
        }
    }

    void Act01_PointerInfoControl()
    {
        PlayerData tempData = DataCenter.Instance.PlayerData;

        // DL1ActivityFreeState 1 means a free spin is left: the free sprite shows and the cost
        // text is hidden. Any other state shows the paid sprite and the diamond cost.
        if (tempData.DL1ActivityFreeState == 1)
        {
            Act01_PointerInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(
            string.Format(ActivityImagesPath, "DL1Free")));
            Act01_Consume.gameObject.SetActive(false);
        }
        else
        {
            Act01_PointerInfo.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(
            string.Format(ActivityImagesPath, "DL1NoFree")));
            Act01_Consume.gameObject.SetActive(true);
        }

        // Re-applied on each call so the wheel effect sorts one order above this panel's canvas.
        ParticleRendererLayer(Act01_Effect.gameObject, this, 1);
    }

    void Act01_PointerRotationStart()
    {
        Act01_PointerRotation.ResetToBeginning();
        if (Act01_PointerRotation != null)
        {
            isInAction = true;
            // The wheel has 12 equal slots, so each slot spans 360 / 12 = 30 degrees.
            int _conut = dl1ActivityNumNatural;
            int _index = PlateActivityRandom();
            Debug.LogError("waitUniy=" + _index);
            Dl1Activity_index = _index;
            int _fen = 360 / _conut;

            // Ten full turns backwards (-3600) plus the slot's offset. Example: index 3 gives
            // -3600 - 90 = -3690 degrees, ending on the fourth slot.
            Act01_PointerRotation.to = new Vector3(0, 0, -3600 - _fen * _index);
            Act01_PointerRotation.duration = 3.0f;
            Act01_PointerRotation.PlayForward();
            // The finish handler reads Dl1Activity_index, which is stored just above, to know
            // which slot was hit.
            Act01_PointerRotation.AddOnFinished(Act01_PointerRotationFinish);
        }


    }

    void Act01_PointerRotationFinish(UITweenerBase tween)
    {
        // Refreshes the pointer, so after a free spin (state now 2) the paid sprite and cost
        // appear.
        Act01_PointerInfoControl();

        // Slot index is 0-based and config keys are 1-based, so slot 0 reports the propServerId of
        // row 1.
        MonoSingleton<ActivityOnlineCtl>.Instance.ZhuanPanAwardID(ConfigDataT<DL1ActivityData>.dataMap[Dl1Activity_index + 1].propServerId,
        (flag) =>
        {
            if (flag)
            {
                PlayerData tempData = DataCenter.Instance.PlayerData;

                Dictionary<int, int> _dict = ConfigDataT<DL1ActivityData>.dataMap[Dl1Activity_index + 1].getItem;

                // Dict_KeyValue picks one entry from the reward map, and isRealProp decides which
                // reward path is taken.
                KeyValuePair<int, int> keyValue = UIManager.Instance.Dict_KeyValue(_dict, 1);

                if (UIManager.Instance.isRealProp(keyValue.Key))
                {
                    // One kind of reward goes to the contact panel without any AllAdd here. The
                    // other branch credits every entry in the map to PlayerData before the panel
                    // is shown.
                    StartCoroutine(PlateShowReal(.8f, keyValue));
                }
                else
                {
                    // Rewards are granted at once. The 0.8 s delay below only postpones the reward
                    // panel until after the wheel stops.
                    foreach (KeyValuePair<int, int> entry in _dict)
                    {
                        tempData.AllAdd(entry.Key, entry.Value);
                    }

                    StartCoroutine(PlateShowProp(.8f, _dict));
                }
            }
            else
            {
                isInAction = false;
            }
        });
    }

    IEnumerator PlateShowReal(float _time, KeyValuePair<int, int> keyValue)
    {
        yield return 0;
        // The lock stays held during this wait, so no other action can start before the reward UI
        // opens.
        yield return new WaitForSeconds(_time);

        DLContactPanel conPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLContactPanel>(null);
        conPanel.Setdata(keyValue.Key, null, (int)EnumDataDef.Activit.RoundZhuanPan);

        if (conPanel != null)
        {
            conPanel.Show();
        }

        // Releases the spin lock once the contact panel is shown.
        isInAction = false;
    }

    IEnumerator PlateShowProp(float _time, Dictionary<int, int> _dict)
    {
        yield return 0;
        yield return new WaitForSeconds(_time);

        ShowDLGetPropPanel _dl = new ShowDLGetPropPanel();
        // The lock is released only from this panel's callback, so another spin is blocked until
        // the reward panel calls back.
        _dl.Init(_dict, "Image/DLCommon/", "TitleGet",
            false, null, (flag) =>
            {
                isInAction = false;
            });
    }

    #region Auto Control
    //dl1activity表数量读取
    const int dl1ActivityNumNatural = 12;
    /// <summary>
    /// Slot picked by the last spin, from 0 to 11. Written in Act01_PointerRotationStart and read
    /// in Act01_PointerRotationFinish.
    /// </summary>
    int Dl1Activity_index = 0;


    /// <summary>
    /// Per-slot weights from ListNums, refreshed before each spin in PlatePlay.
    /// </summary>
    List<int> xList = new List<int>();
    /// <summary>
    /// 12份物品份数读取_读取表
    /// </summary>
    public List<int> ListNums()
    {
        // Builds the wheel weights: each config row takes the server probability at position
        // propServerId - 1. Example: propServerId 5 reads l_Probability[4], and a position past
        // the list end counts as 0.
        List<int> _ListNums = MonoSingleton<ActivityOnlineCtl>.Instance.l_Probability;

        List<int> _ReturnList = new List<int>();

        Dictionary<int, int> _ConfigDictNums = new Dictionary<int, int>();

        foreach (KeyValuePair<int, DL1ActivityData> item in ConfigDataT<DL1ActivityData>.dataMap)
        {
            _ConfigDictNums.Add(item.Key, ListGetValue(_ListNums, ConfigDataT<DL1ActivityData>.dataMap[item.Key].propServerId - 1));
        }

        // Returns exactly 12 weights ordered by config key 1 to 12. The table must contain each of
        // keys 1 through 12, or the lookup throws KeyNotFoundException.
        for (int i = 1; i <= dl1ActivityNumNatural; i++)
        {
            if (_ConfigDictNums[i] == 0)
            {
                _ReturnList.Add(0);
            }
            else
            {
                _ReturnList.Add(_ConfigDictNums[i]);
            }
        }
        return _ReturnList;
    }

    /// <summary>
    /// 12份物品份数读取_内存写入
    /// 静态几率算法
    /// </summary>
    public int PlateActivityRandom()
    {
        //先随机
        int _index = -1;

        int Total = 0;

        int RandomTarget = -1;

        int A = 0;
        int B = 0;
        int C = 0;
        int D = 0;
        int E = 0;
        int F = 0;
        int G = 0;
        int H = 0;
        int I = 0;
        int J = 0;
        int K = 0;
        int L = 0;

        foreach (int item in xList)
        {
            Total += item;
        }

        // The target is drawn through RandomHelper.GetRandom with bounds 1 and Total + 1, and it
        // is then located in the running sums of the weights below.
        RandomTarget = RandomHelper.GetRandom(1, Total + 1);

        A = ListGetValue(xList, 0);
        B = ListGetValue(xList, 1);
        C = ListGetValue(xList, 2);
        D = ListGetValue(xList, 3);
        E = ListGetValue(xList, 4);
        F = ListGetValue(xList, 5);
        G = ListGetValue(xList, 6);
        H = ListGetValue(xList, 7);
        I = ListGetValue(xList, 8);
        J = ListGetValue(xList, 9);
        K = ListGetValue(xList, 10);
        L = ListGetValue(xList, 11);

        // Cumulative bands: slot n wins when the target is above the sum of the earlier weights
        // and at most that sum plus its own. Example weights 2, 0, 3: targets 1 to 2 give slot 0,
        // 3 to 5 give slot 2. A zero-weight slot adds nothing to the sum, so its band is empty.
        if (RandomTarget <= A)
        {
            if (A != 0)
                _index = 0;
        }
        else if (RandomTarget <= A + B)
        {
            if (B != 0)
                _index = 1;
        }
        else if (RandomTarget <= A + B + C)
        {
            if (C != 0)
                _index = 2;
        }
        else if (RandomTarget <= A + B + C + D)
        {
            if (D != 0)
                _index = 3;
        }
        else if (RandomTarget <= A + B + C + D + E)
        {
            if (E != 0)
                _index = 4;
        }
        else if (RandomTarget <= A + B + C + D + E + F)
        {
            if (F != 0)
                _index = 5;
        }
        else if (RandomTarget <= A + B + C + D + E + F + G)
        {
            if (G != 0)
                _index = 6;
        }
        else if (RandomTarget <= A + B + C + D + E + F + G + H)
        {
            if (H != 0)
                _index = 7;
        }
        else if (RandomTarget <= A + B + C + D + E + F + G + H + I)
        {
            if (I != 0)
                _index = 8;
        }
        else if (RandomTarget <= A + B + C + D + E + F + G + H + I + J)
        {
            if (J != 0)
                _index = 9;
        }
        else if (RandomTarget <= A + B + C + D + E + F + G + H + I + J + K)
        {
            if (K != 0)
                _index = 10;
        }
        else if (RandomTarget <= A + B + C + D + E + F + G + H + I + J + K + L)
        {
            if (L != 0)
                _index = 11;
        }

        //防呆
        if (_index == -1)
        {
            // When no branch set a slot, for instance a target above the sum of all twelve
            // weights, slot 10 is used so the wheel always gets a valid index.
            _index = 10;
        }
        return _index;
    }

    /// <summary>
    /// 12份物品份数读取_内存读取
    /// 辅助函数
    /// </summary>
    public int ListGetValue(List<int> _list, int _index)
    {
        // Reads an element or returns 0 when the index is past the end. Example: with 12 items,
        // index 11 returns the value and index 12 returns 0.
        return ListGet(_list, _index) == true ? _list[_index] : 0;
    }

    /// <summary>
    /// 判断index是否超出List
    /// 辅助函数
    /// </summary>
    public bool ListGet(List<int> _list, int _index)
    {
        // Only an upper bound is checked: index >= Count returns false. A negative index passes
        // this check.
        if (_index + 1 > _list.Count)
        {
            return false;
        }
        return true;
    }

    //Act02
    List<GoodsItem> GoodsItemList = new List<GoodsItem>();
    class GoodsItem : UIElement
    {
        private const string ShopImagesPath = "Image/DLActiviyPanel/{0}";
        private const string CommonImagesPath = "Image/DLCommon/{0}";

        /// <summary>
        /// Key into DL2ActivityData and PlayerData.DL2ActivityInfoData. It is set by SetUI.
        /// </summary>
        public int id = 0;
        private UIImage BG;
        private UIImage Content;
        private UIButton CostBtn;
        private UIButton CostBtnSpace;
        private UIImage costHadGet;
        private UIText NeedTxt;

        public delegate void GoodsDelegate(int GooodsId);
        /// <summary>
        /// Set by the panel to OnBuyGoodsSuceess. It fires only for items not yet marked as bought.
        /// </summary>
        public GoodsDelegate OnGoodBuySucess;

        protected override void OnCreate()
        {
            base.OnCreate();
            BG = GetElement<UIImage>("BG");
            Content = GetElement<UIImage>("Content");
            CostBtn = GetElement<UIButton>("CostBtn");
            CostBtnSpace = GetElement<UIButton>("CostBtnSpace");
            // The click is bound to CostBtnSpace, while CostBtn is only shown or hidden by HadGet.
            CostBtnSpace.OnBindEventClick(OnBuyGoodsClick);
            costHadGet = GetElement<UIImage>("costHadGet");
            NeedTxt = GetElement<UIText>("NeedTxt");
        }



        private void OnBuyGoodsClick(GameObject go)
        {
            //播放音效
            AudioManager.Instance.PlayAudio(
                "button",
                UIManager.Instance.GetCanvasTrans(),
                false,
                true,
                EnumDataDef.AudioType.Sound,
                0.0f);

            // A value of 1 in DL2ActivityInfoData marks the item as already bought. Such clicks
            // still play the sound but do nothing else.
            if (DataCenter.Instance.PlayerData.DL2ActivityInfoData[id] != 1)
            {
                if (OnGoodBuySucess != null)
                    OnGoodBuySucess(id);
            }
        }

        public void HadGet()
        {
            // Bought items show the costHadGet mark and hide the cost button. All others show the
            // cost button.
            if (DataCenter.Instance.PlayerData.DL2ActivityInfoData[id] == 1)
            {
                costHadGet.gameObject.SetActive(true);
                CostBtn.gameObject.SetActive(false);
            }
            else
            {
                costHadGet.gameObject.SetActive(false);
                CostBtn.gameObject.SetActive(true);
            }
        }

        public void SetUI(int goodsId)
        {
            // The id must be stored before the sprite and text lookups below, and before HadGet,
            // because all of them index by it.
            id = goodsId;

            BG.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(
                string.Format(ShopImagesPath, ConfigDataT<DL2ActivityData>.dataMap[id].baseMapId)));

            Content.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(
                string.Format(ShopImagesPath, ConfigDataT<DL2ActivityData>.dataMap[id].artId)));

            NeedTxt.SetText(ConfigDataT<DL2ActivityData>.dataMap[id].needEgg.ToString());

            HadGet();

        }

    }
    private void ButtonTest(GameObject go)
    {
        PlayerData tempData = DataCenter.Instance.PlayerData;

        if (go.name.Equals("AddEgg"))
        {
            // AddEgg credits 10 eggs and MinusEgg takes 1. The egg text follows through the
            // PlayerData watcher.
            tempData.AllAdd((int)EnumDataDef.DLPropDataName.ownEgg, 10);
        }
        else if (go.name.Equals("MinusEgg"))
        {
            tempData.MinusProp((int)EnumDataDef.DLPropDataName.ownEgg, 1);
        }
    }
    #endregion

    #region Auto Control Aftair
    void OnBuyGoodsSuceess(int ItemID)
    {
        // Purchases are refused while any other action holds the lock.
        if (isInAction == true)
            return;

        PlayerData pd = DataCenter.Instance.PlayerData;

        int _type = ConfigDataT<DL2ActivityData>.dataMap[ItemID].type;

        // Items with a non-zero type go through the contact panel, and eggs are spent only if that
        // panel reports success. Type 0 items are granted and paid for at once.
        if (_type != 0)
        {
            if (pd.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownEgg] >= ConfigDataT<DL2ActivityData>.dataMap[ItemID].needEgg)
            {
                DLContactPanel conPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLContactPanel>(null);
                int key = UIManager.Instance.DictionFirstKey(ConfigDataT<DL2ActivityData>.dataMap[ItemID].getItem);
                // The reward passed on is the first key of the item's getItem map.
                conPanel.Setdata(key, (mflag) =>
                {
                    if (mflag)
                    {
                        //兑换成功写入
                        pd.DL2ActivityInfoData[ItemID] = 1;
                        // On success the item is flagged bought before the eggs are deducted, and
                        // every list entry with this id refreshes to the bought state.
                        pd.MinusProp((int)EnumDataDef.DLPropDataName.ownEgg, ConfigDataT<DL2ActivityData>.dataMap[ItemID].needEgg);

                        foreach (GoodsItem item in GoodsItemList)
                        {
                            if (item.id == ItemID)
                            {
                                item.HadGet();
                            }
                        }
                    }
                }, (int)EnumDataDef.Activit.SummerActivity);
                if (conPanel != null)
                {
                    conPanel.Show();
                }
                // Cleared right after the panel opens, without waiting for its callback.
                isInAction = false;
            }
            else
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "彩蛋不足!加油加油!");
                isInAction = false;
            }
        }
        else
        {
            // This branch deducts needEgg, credits every getItem entry and shows the reward panel.
            // It writes no bought flag.
            if (pd.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownEgg] >= ConfigDataT<DL2ActivityData>.dataMap[ItemID].needEgg)
            {
                //兑换成功写入
                pd.MinusProp((int)EnumDataDef.DLPropDataName.ownEgg, ConfigDataT<DL2ActivityData>.dataMap[ItemID].needEgg);
                Dictionary<int, int> _dict = ConfigDataT<DL2ActivityData>.dataMap[ItemID].getItem;
                foreach (KeyValuePair<int, int> entry in _dict)
                {
                    pd.AllAdd(entry.Key, entry.Value);
                }

                ShowDLGetPropPanel _dl = new ShowDLGetPropPanel();
                _dl.Init(ConfigDataT<DL2ActivityData>.dataMap[ItemID].getItem,
                    "Image/DLCommon/", "TitleGet", false, null, null);
            }
            else
            {
                UIManager.Instance.ShowTip(null, null, EnumDataDef.TipType.Confirm, "彩蛋不足!加油加油!");
            }
            // Released on both the enough-eggs and not-enough-eggs paths of type 0.
            isInAction = false;
        }
    }
    #endregion

    #region CDKEY
    public void ActivityGift(string str)
    {
        Debug.LogError("ActivityGift=" + str);
        Dictionary<int, int> _dict = new Dictionary<int, int>();

        // Parses a reward string of "id,count" pairs joined by '|'. Example: "101,5|202,1" gives
        // {101: 5, 202: 1}. Pieces without exactly two comma parts are skipped. A non-numeric part
        // throws FormatException, and a repeated id throws ArgumentException from Dictionary.Add.
        string[] _tempStr = str.Split('|');
        foreach (string item in _tempStr)
        {
            string[] _tempStr2 = item.Split(',');
            if (_tempStr2.Length == 2)
            {
                _dict.Add(int.Parse(_tempStr2[0]), int.Parse(_tempStr2[1]));
            }
        }

        // As with the wheel, Dict_KeyValue picks one entry and isRealProp chooses between the
        // contact panel and direct granting.
        KeyValuePair<int, int> keyValue = UIManager.Instance.Dict_KeyValue(_dict, 1);


        if (UIManager.Instance.isRealProp(keyValue.Key))
        {

            DLContactPanel conPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLContactPanel>(null);
            conPanel.Setdata(keyValue.Key, null, (int)EnumDataDef.Activit.ExChange);

            if (conPanel != null)
            {
                conPanel.Show();
            }
        }
        else
        {
            PlayerData tempData = DataCenter.Instance.PlayerData;

            // Every parsed entry is credited, not just the one Dict_KeyValue picked.
            foreach (KeyValuePair<int, int> entry in _dict)
            {
                tempData.AllAdd(entry.Key, entry.Value);
            }

            ShowDLGetPropPanel _ShowDLGetPropPanel = new ShowDLGetPropPanel();
            _ShowDLGetPropPanel.Init(_dict, "Image/DLCommon/", "TitleGet",
                false, null, null);
        }
    }
    #endregion

    private void BindingWatcher_OnShow()
    {
        // Registers Prop_BindingWatcher for PlayerData changes. It must be paired with UnWatch in
        // OnHide so a hidden panel is not updated.
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, Prop_BindingWatcher);
    }

    private void BindingWatcher_OnHide()
    {
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, Prop_BindingWatcher);
    }

    private void Prop_BindingWatcher(object param)
    {
        // Re-reads the owned egg count from PlayerData on every notification, regardless of which
        // field changed.
        Act02_EggNum.SetText(DataCenter.Instance.PlayerData.DLPropDataInfo[(int)EnumDataDef.DLPropDataName.ownEgg].ToString());
    }
}
