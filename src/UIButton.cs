/*
 * Turns pointer events on an image into GameObject callbacks. Press and release call onDown or
 * onUp when set, then the overridable OnButtonDown or OnButtonUp. A click calls only onClick, and
 * leaving the button calls OnExit. OnInit runs OnButtonUp before the base init.
 */
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine;

public class UIButton : UIImage,IPointerClickHandler, IPointerUpHandler, IPointerDownHandler ,IPointerExitHandler
{
    bool Animateinited = false;

    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    bool _needAnimate = true;
    public bool NeedAnimate {
        get {
            return _needAnimate;
        }
        set {
            _needAnimate = value;
        }
    }



    protected override void OnCreate()
    {
        base.OnCreate();
    }

    protected override bool OnInit()
    {
        OnButtonUp();
        return base.OnInit();

    }

    protected virtual void OnExit()
    {
    }

    protected virtual void OnButtonUp()
    {

    }


    protected virtual void OnButtonDown()
    {

    }

    public override void PlayShowAnimation()
    {
        base.PlayShowAnimation();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(this.gameObject);
        }
        OnButtonDown();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp(this.gameObject);
        }
        OnButtonUp();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(this.gameObject);
        }
    }

    public virtual void OnPointerExit(PointerEventData eventData)
    {
        OnExit();
    }

    public virtual void OnBindEventClick(VoidDelegate vd)
    {
        // Assignment replaces any earlier handler rather than adding to it. onUp has no bind
        // method and is set through the public field.
        onClick = vd;
    }

    public virtual void OnBindEventDown(VoidDelegate vd)
    {
        onDown = vd;
    }


}
