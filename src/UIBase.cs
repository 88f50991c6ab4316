using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面基类 of pages (UIBoxBase) and their elements (UIElement). OnCreate runs once when it is created, OnInit once
/// before it is first used; GetElement/AddElement bind child elements and run both for them.
/// </summary>
public class UIBase : MonoBehaviour
{
    [NonSerialized] protected bool mIsShow;
    [NonSerialized] protected List<UIElement> mElementList = new List<UIElement>();
    // 动态添加的元素 (AddElement), removed again by RemoveDynamicElements
    [NonSerialized] private List<UIElement> mDynamicElementList = new List<UIElement>();
    [NonSerialized] private bool mIsCreated;
    [NonSerialized] private bool mIsInited;

    public RectTransform rectTransform
    {
        get { return transform as RectTransform; }
    }

    void Awake()
    {
        Create();
    }

    void Start()
    {
        Init();
    }

    public void Create()
    {
        if (mIsCreated)
            return;
        mIsCreated = true;
        OnCreate();
    }

    public void Init()
    {
        if (mIsInited)
            return;
        mIsInited = true;
        OnInit();
    }

    protected virtual void OnCreate()
    {
    }

    protected virtual bool OnInit()
    {
        return true;
    }

    public virtual void Show()
    {
        mIsShow = true;
        gameObject.SetActive(true);
        OnShow();
    }

    public virtual void Hide()
    {
        mIsShow = false;
        gameObject.SetActive(false);
        OnHide();
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    public virtual void Back()
    {
    }

    public virtual void StartNumFlash()
    {
    }

    public virtual void PlayShowAnimation()
    {
    }

    /// <summary>
    /// The element T on the child at childPath (added when missing), created and inited; null when there is no such child.
    /// </summary>
    protected T GetElement<T>(string childPath) where T : UIElement
    {
        Transform child = transform.Find(childPath);
        if (child == null)
        {
            Debug.LogError(name + " Havn't " + childPath);
            return null;
        }
        return BindElement(UGUI.Tools.AddMissingComponent<T>(child.gameObject));
    }

    /// <summary>
    /// A copy of the template, named name, beside it under the same parent, bound as by GetElement.
    /// </summary>
    protected T AddElement<T>(GameObject template, string name) where T : UIElement
    {
        GameObject go = Instantiate(template, template.transform.parent, false);
        go.name = name;
        T element = BindElement(UGUI.Tools.AddMissingComponent<T>(go));
        mDynamicElementList.Add(element);
        return element;
    }

    /// <summary>
    /// Drops the elements added by AddElement from index startIndex on: destroys them, or only hides them.
    /// </summary>
    protected void RemoveDynamicElements(bool destroy, int startIndex)
    {
        for (int i = mDynamicElementList.Count - 1; i >= startIndex; --i)
        {
            UIElement element = mDynamicElementList[i];
            mDynamicElementList.RemoveAt(i);
            mElementList.Remove(element);
            if (element == null)
                continue;
            if (destroy)
                Destroy(element.gameObject);
            else
                element.Hide();
        }
    }

    private T BindElement<T>(T element) where T : UIElement
    {
        element.Root = element.transform;
        element.Create();
        element.Init();
        if (!mElementList.Contains(element))
            mElementList.Add(element);
        return element;
    }
}
