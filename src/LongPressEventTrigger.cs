using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Fires onLongPress once the pointer has been held on the object for durationThreshold seconds,
/// then again every interval seconds until it is released or leaves the object.
/// </summary>
public class LongPressEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    public float durationThreshold = 0.5f;
    public float interval = 0.1f;
    public UnityEvent onLongPress = new UnityEvent();

    private bool isPointerDown;
    private float nextTime;

    private void Update()
    {
        if (isPointerDown && Time.time >= nextTime)
        {
            nextTime = Time.time + interval;
            onLongPress.Invoke();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPointerDown = true;
        nextTime = Time.time + durationThreshold;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isPointerDown = false;
    }

    public void StopPress()
    {
        isPointerDown = false;
    }
}
