/*
 * Base for UI widgets that controls whether the root object blocks raycasts, through a CanvasGroup
 * fetched or added on demand. Enable and Disable set that flag through the Penetration property,
 * and SetPosition moves the element by its RectTransform anchored position.
 */
using UnityEngine;

using UnityEngine.UI;

using UGUI;

[RequireComponent(typeof(RectTransform))]
public class UIElement : UIBase
{
    CanvasGroup canvasGroup;

    protected GameObject rootObj;
    protected string sPath;

    protected UIBoxBase tranParent;

    bool exists;

    public Transform Root
    {
        get { return rootObj.transform; }
        set { rootObj = value.gameObject; }
    }

    protected override void OnCreate()
    {
        base.OnCreate();
    }

    public bool Penetration
    {
        get
        {
            // The getter caches the CanvasGroup in the field after the first lookup; the setter
            // does not use that field and looks the component up on each call.
            if (canvasGroup == null)
            {
                canvasGroup = Tools.AddMissingComponent<CanvasGroup>(rootObj);
            }
            return canvasGroup.blocksRaycasts;
        }
        set
        {
            // The setter looks on and adds to rootObj, as the getter does, so rootObj must be set
            // before use.
            var cg = rootObj.GetComponent(typeof(CanvasGroup)) as CanvasGroup;
            if (cg == null) cg = rootObj.AddComponent(typeof(CanvasGroup)) as CanvasGroup;
            cg.blocksRaycasts = value;
        }
    }

    public virtual void SetPosition(Vector3 pos)
    {
        rectTransform.anchoredPosition = pos;
    }

    public void Enable()
    {
        Penetration = true;
    }
    public void Disable()
    {
        Penetration = false;
    }
    private void attachParent(UIBoxBase a)
    {
    }

    public override void Back()
    {
    }
}
