/*
 * Base class for UI panels. Show and Hide toggle the GameObject, register or unregister the panel
 * with UIManager and then call OnShow or OnHide. Both are guarded by mIsShow, so a repeated call
 * does nothing. OnInit adds a UIInterface and collects every child Renderer, and the sorting
 * setters then keep those renderers in line with the panel's Canvas. The Canvas and
 * GraphicRaycaster are fetched on first access and cached. The class also carries a previous-panel
 * link set through SetStateData, a gift-finished flag and LocalNum for short number text.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIBoxBase : UIBase
{
    protected UIInterface mInterface;

    private bool isGiftFinished = false;

    private bool needBlackBG = true;
    public bool NeedBlackBG
    {
        get { return needBlackBG; }
        set { needBlackBG = value; }
    }

    protected UIBoxBase prePanel;
    protected UIBoxBase PrePanel
    {
        get { return prePanel; }
        set { prePanel = value; }
    }

  
    public UIInterface pInterface
    {
        get
        {
            return mInterface;
        }
    }
    protected Canvas mCanvas;


    protected GraphicRaycaster mGraphicRaycaster;


    /// <summary>
    /// The getter reads only the Canvas. The setter also writes each renderer gathered in OnInit,
    /// so renderers added to the panel after init are not updated.
    /// </summary>
    public string pSortingLayerName
    {
        get { return pCanvas.sortingLayerName; }
        set
        {
            pCanvas.sortingLayerName = value;
            for (int i = 0; i < mUIRendererList.Count; ++i)
            {
                mUIRendererList[i].sortingLayerName = value;
            }
        }
    }

    public int pSortingOrder
    {
        get
        {
            return
            pCanvas.sortingOrder;
        }
        set
        {
            pCanvas.sortingOrder = value;
            for (int i = 0; i < mUIRendererList.Count; ++i)
            {
                mUIRendererList[i].sortingOrder = value;
            }
        }
    }

    public Canvas pCanvas
    {
        get
        {
            if (null == mCanvas)
            {
                // The Canvas is fetched through AddMissingComponent on first use and then cached
                // in mCanvas for later calls.
                mCanvas = UGUI.Tools.AddMissingComponent<Canvas>(this.gameObject);
            }
            return mCanvas;
        }
    }

    public GraphicRaycaster pGraphicRaycaster
    {
        get
        {
            if (null == mGraphicRaycaster)
            {
                mGraphicRaycaster = UGUI.Tools.AddMissingComponent<GraphicRaycaster>(this.gameObject);
            }
            return mGraphicRaycaster;
        }
    }

    protected List<Renderer> mUIRendererList = new List<Renderer>();

    //开始初始化
    protected override bool OnInit()
    {
        mInterface = UGUI.Tools.AddMissingComponent<UIInterface>(this.gameObject);
        // The renderer list is filled once, here, and then used by both sorting setters.
        Renderer[] rendererArray = this.gameObject.GetComponentsInChildren<Renderer>();
        mUIRendererList.AddRange(rendererArray);
        return true;
    }


    protected override void OnCreate()
    {
        base.OnCreate();
    }


    public override void Show()
    {
        // 如果已经显示了，就不要调用
        if (mIsShow)
        {
            return;
        }

        // Moving the panel to the last sibling makes it draw above the other panels under the same
        // parent.
        this.transform.SetAsLastSibling();
        mIsShow = true;
        this.gameObject.SetActive(mIsShow);

        // 注册到菜单管理器
        UIManager.Instance.RegisterPage(this);

        OnShow();
    }

    /// <summary>
    /// 关闭菜单
    /// </summary>
    public override void Hide()
    {
        if (!mIsShow)
        {
            return;
        }

        mIsShow = false;
        this.gameObject.SetActive(mIsShow);

        // 从菜单管理器注销
        UIManager.Instance.UnregisterPage(this);

        OnHide();
    }

    protected override void OnShow()
    {
        base.OnShow();

        for (int i = 0; i < mElementList.Count; ++i)
        {
            // The exact-type comparison matches only plain UIButton elements. Elements whose type
            // is a subclass of UIButton do not play the show animation.
            if (mElementList[i].GetType() == typeof(UIButton))
            {
                mElementList[i].PlayShowAnimation();
            }
        }
    }

    protected virtual void ShowAnimation()
    {
    }

    protected virtual void HideAnimation()
    {
    }

    protected virtual void HideSelf()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }


    protected override void OnHide()
    {
        base.OnHide();
    }


    public override void Back()
    {
    }

    /// <summary>
    /// With ThousandFlag, values of 10^3 or more become thousands plus "k", capped at
    /// 10^Digit-1 thousands. For Digit 2, 12345 gives "12k" and 250000 gives "99k". Without it, the
    /// value is capped at 10^Digit-1, and a Digit of 0 means no cap.
    /// </summary>
    public string LocalNum(int num, int Digit, bool ThousandFlag)
    {
        string completeNum = string.Empty;
        if (ThousandFlag)
        {
            if (num >= Mathf.Pow(10, Digit + kDigit))
            {
                completeNum = (Mathf.Pow(10, Digit) - 1).ToString() + "k";
            }
            else if (num >= Mathf.Pow(10, kDigit))
            {
                // The float quotient is truncated by the int cast, so 1999 gives "1k", not "2k".
                completeNum = ((int)(num / Mathf.Pow(10, kDigit))).ToString() + "k";
            }
            else
            {
                completeNum = num.ToString();
            }
        }
        else
        {
            if (Digit == 0)
            {
                completeNum = num.ToString();
            }
            else if (num >= Mathf.Pow(10, Digit))
            {
                completeNum = (Mathf.Pow(10, Digit) - 1).ToString();
            }
            else
            {
                completeNum = num.ToString();
            }
        }
        return completeNum;
    }
    private int kDigit = 3;

    public bool IsGiftFinished
    {
        get { return isGiftFinished; }
        set { isGiftFinished = value; }
    }

    

    // 响应按钮点击
    protected virtual void OnButtonClick(GameObject go)
    {

    }

    //响应按钮按下
    protected virtual void OnButtonDown(GameObject go)
    {

    }

    public virtual void SetStateData(object data, UIBoxBase prePanel = null)
    {
        // A null prePanel leaves the stored link unchanged, so this method can replace the link
        // but never clear it.
        if (prePanel != null)
            PrePanel = prePanel;
    }


    public virtual void OnGiftFinished()
    {
        IsGiftFinished = true;
    }

    public override void StartNumFlash()
    {
        base.StartNumFlash();
    }
}
