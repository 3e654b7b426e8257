/*
 * Gives a press effect to a control and a set of extra RectTransforms. Awake records each listed
 * transform's starting scale. Pointer down tweens everything to scale times its base over 0.2
 * seconds, and pointer up tweens back. Presses on a non-interactable Selectable are ignored.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIButtonScaleGroup : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private UnityEngine.Vector3[] vector3ScaleList;

    public Selectable selectable;

    public float scale = 0.95f;

    private Vector3 vector3Scale = Vector3.one;

    public List<RectTransform> selectableList = new List<RectTransform>();


    private void Awake()
    {
        int selectIndex = 0;
        // The stored scales pair with selectableList by index, so the list must not grow after
        // Awake.
        vector3ScaleList = new UnityEngine.Vector3[selectableList.Count];
        foreach (var rectTrans in selectableList)
        {
            var g = rectTrans.GetComponent<RectTransform>();
            if (g != null)
            {
                vector3ScaleList[selectIndex] = g.localScale;
            }
            selectIndex += 1;
        }
        selectable = GetComponent<Selectable>();
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (selectable != null && selectable.interactable == false)
            return;
        // The component's own transform always starts from a base of one, so with the default 0.95
        // it shrinks to 0.95 on each axis.
        this.transform.DOScale(vector3Scale * scale, 0.2f);
        if (selectableList.Count > 0)
        {
            for (int i = 0; i < selectableList.Count; i++)
            {
                selectableList[i].transform.DOScale(vector3ScaleList[i] * scale, 0.2f);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (selectable != null && selectable.interactable == false)
            return;
        this.transform.DOScale(vector3Scale, 0.2f);
        if (selectableList.Count > 0)
        {
            for (int i = 0; i < selectableList.Count; i++)
            {
                selectableList[i].transform.DOScale(vector3ScaleList[i], 0.2f);
            }
        }
    }
}
