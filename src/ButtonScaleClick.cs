/*
 * Shrinks a UI element while the pointer is held on it and restores it on release, using a 0.2
 * second DOTween scale tween relative to the localScale captured in Awake. A non-interactable
 * Selectable on the same object suppresses both tweens.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class ButtonScaleClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// 初始缩放系数
    /// </summary>
    public float scale = 0.95f;
    /// <summary>
    /// 初始缩放大小
    /// </summary>
    private Vector3 vector3Scale = Vector3.one;
    private Selectable selectable;

    void Awake()
    {
        // The rest scale is read before any tween runs, so release always returns to the authored
        // size rather than to a mid-tween value.
        RectTransform rect = GetComponent<RectTransform>();
        if (rect != null)
        {
            vector3Scale = rect.localScale;
        }
        // Any inspector value is overwritten here, so the pressed size is always 95% of the rest
        // scale; for example, (2,2,1) tweens to (1.9,1.9,0.95).
        scale = 0.95f;
        selectable = GetComponent<Selectable>();

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (selectable != null && !selectable.interactable)
        {
            return;
        }
        transform.DOScale(vector3Scale * scale, 0.2f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (selectable != null && !selectable.interactable)
        {
            return;
        }
        transform.DOScale(vector3Scale, 0.2f);
    }

}
