using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Per-object pointer callbacks: Get adds (or finds) the listener on the object, and OnClick /
/// OnUp receive that object. ToggleListener forwards a Toggle's value changes.
/// </summary>
public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerUpHandler
{
    public Action<GameObject> OnClick;
    public Action<GameObject> OnUp;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick != null)
        {
            OnClick(gameObject);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnUp != null)
        {
            OnUp(gameObject);
        }
    }

    /// <summary>
    /// Calls onToggle with the object and the new value on each change of its Toggle.
    /// </summary>
    public static void ToggleListener(GameObject go, Action<GameObject, bool> onToggle)
    {
        go.GetComponent<Toggle>().onValueChanged.AddListener((bool isOn) => onToggle(go, isOn));
    }

    /// <summary>
    /// Calls onSelect with the object each time its Toggle turns on.
    /// </summary>
    public static void ToggleListener(GameObject go, Action<GameObject> onSelect)
    {
        go.GetComponent<Toggle>().onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                onSelect(go);
            }
        });
    }
}
