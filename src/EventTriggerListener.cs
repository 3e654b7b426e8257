/*
 * Turns the EventSystem's pointer callbacks into plain delegate fields that callers assign after
 * fetching the component through Get. Each override forwards an event only when its delegate is
 * set, so events with no handler are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(PointerEventData go);
    public delegate void VectorDelegate(PointerEventData go, Vector2 delta);
    public delegate void FloatDelegate(PointerEventData go, float delta);
    public delegate void BoolDelegate(PointerEventData go, bool state);

    public VoidDelegate onClick;
    public VoidDelegate onPointerDown;
    public VoidDelegate onPointerEnter;
    public VoidDelegate onPointerUp;
    public VoidDelegate onPointerExit;
    public VoidDelegate onDrag;
    public BoolDelegate onPress;
 
    /// <summary>
    /// Reuses a listener already on the object or adds one, so repeated calls for the same object
    /// share one set of delegates, and assigning a field replaces that event's previous handler.
    /// </summary>
    static public EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (null == listener) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(eventData);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onPointerEnter != null)
            onPointerEnter(eventData);
    }
    /// <summary>
    /// onPress gets true here and false on both pointer up and pointer exit, so a press dragged off
    /// the element can deliver false more than once; handlers should treat false as idempotent.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
            onPointerDown(eventData);
        if (null != onPress)
            onPress(eventData, true);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
            onPointerUp(eventData);
        if (null != onPress)
            onPress(eventData, false);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onPointerExit != null)
            onPointerExit(eventData);

        if (null != onPress)
            onPress(eventData, false);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(eventData);
    }
    
}
