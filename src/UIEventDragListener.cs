using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Per-object drag callbacks, the drag counterpart of UIEventListener: Get adds (or finds) the
/// listener on the object; _OnBeginDrag receives that object and _OnDrag also the pointer's
/// movement since the last drag event.
/// </summary>
public class UIEventDragListener : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    public Action<GameObject> _OnBeginDrag;
    public Action<GameObject, Vector2> _OnDrag;

    public static UIEventDragListener Get(GameObject go)
    {
        UIEventDragListener listener = go.GetComponent<UIEventDragListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventDragListener>();
        }
        return listener;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (_OnBeginDrag != null)
        {
            _OnBeginDrag(gameObject);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (_OnDrag != null)
        {
            _OnDrag(gameObject, eventData.delta);
        }
    }
}
