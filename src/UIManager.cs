using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// 界面管理: owns the UI root canvas, its camera and the EventSystem, and keeps the pages that are shown. A page
/// shown later is sorted above the pages shown before it; pages marked always-on-top (UIInterface) stay above all.
/// </summary>
public class UIManager : SystemBase
{
    private static object mLock = new object();
    private static UIManager mInstance = null;

    public static UIManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                    mInstance = new UIManager();
                return mInstance;
            }
        }
    }

    private Canvas mCanvas;
    private Camera mUICamera;
    private List<UIBoxBase> mPageList = new List<UIBoxBase>();

    /// <summary>
    /// 计费: the billing SDK is not rebuilt. This stand-in answers every gift purchase unpaid; only a test sets it.
    /// </summary>
    internal Func<int, bool> mGiftBilling = giftId => false;

    public Canvas pCanvase
    {
        get { return mCanvas; }
    }

    public Camera pUICamera
    {
        get { return mUICamera; }
    }

    protected override void OnSystemInit()
    {
        base.OnSystemInit();
        GameObject root = UGUI.Tools.CreateNewCanvas_Camera();
        GameObject camGo = UGUI.Tools.CreateNewCamera_Camera();
        mCanvas = root.GetComponent<Canvas>();
        mUICamera = camGo.GetComponent<Camera>();
        mCanvas.worldCamera = mUICamera;
        UGUI.Tools.CreateEventSystem();
        GameObject.DontDestroyOnLoad(root);
        GameObject.DontDestroyOnLoad(camGo);
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        mPageList.Clear();
        if (mCanvas != null)
            GameObject.Destroy(mCanvas.gameObject);
        if (mUICamera != null)
            GameObject.Destroy(mUICamera.gameObject);
    }

    public Transform GetCanvasTrans()
    {
        return mCanvas.transform;
    }

    public void RegisterPage(UIBoxBase page)
    {
        mPageList.Remove(page);
        mPageList.Add(page);
        int order = 0;
        for (int top = 0; top < 2; ++top)
        {
            for (int i = 0; i < mPageList.Count; ++i)
            {
                UIInterface ui = mPageList[i].pInterface;
                if ((ui != null && ui.mIsAwaysOnTop) == (top == 1))
                    mPageList[i].pSortingOrder = ++order * 10;
            }
        }
    }

    public void UnregisterPage(UIBoxBase page)
    {
        mPageList.Remove(page);
    }

    /// <summary>
    /// 购买礼包: asks billing for the gift pack; when it is paid, every shown page hears OnGiftFinished.
    /// </summary>
    public void GiftClick(int giftId)
    {
        Debug.Log("GiftClick " + giftId);
        if (!mGiftBilling(giftId))
            return;
        UIBoxBase[] pages = mPageList.ToArray();
        for (int i = 0; i < pages.Length; ++i)
            pages[i].OnGiftFinished();
    }

    /// <summary>
    /// 提示框: opens the tip page of the current game state with the message; onResult hears the answer.
    /// </summary>
    public void ShowTip(UIBoxBase prePanel, Action<bool> onResult, EnumDataDef.TipType type, string message)
    {
        DLTipPanel panel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLTipPanel>(new TipData(type, message, onResult), prePanel);
        panel.Show();
    }

    /// <summary>
    /// The n-th entry of the dictionary, counting from 1; the default pair when there are fewer.
    /// </summary>
    public KeyValuePair<int, int> Dict_KeyValue(Dictionary<int, int> dict, int n)
    {
        int i = 0;
        foreach (KeyValuePair<int, int> pair in dict)
        {
            if (++i == n)
                return pair;
        }
        return default(KeyValuePair<int, int>);
    }

    public int DictionFirstKey(Dictionary<int, int> dict)
    {
        return Dict_KeyValue(dict, 1).Key;
    }

    /// <summary>
    /// 实物奖品: a prop whose DLPropData type is 1 is sent by post, not added to the bag.
    /// </summary>
    public bool isRealProp(int propId)
    {
        DLPropData data;
        return ConfigDataT<DLPropData>.dataMap.TryGetValue(propId, out data) && data.type == "1";
    }

    /// <summary>
    /// 手机号: 11 digits, starting 13 to 19.
    /// </summary>
    public bool IsPhoneNum(string num)
    {
        return num != null && Regex.IsMatch(num, @"^1[3-9]\d{9}$");
    }
}
