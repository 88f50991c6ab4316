using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 事件监听: hands the pointer events of its object to the onClick/onDown/onUp delegates. Get adds it when missing.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    public static EventTriggerListener Get(GameObject go)
    {
        return UGUI.Tools.AddMissingComponent<EventTriggerListener>(go);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(gameObject);
    }
}
