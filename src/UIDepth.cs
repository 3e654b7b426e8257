/*
 * Draws this object at a chosen sorting order, either through its own overriding Canvas or on its
 * child renderers. On enable or SortingCor, it waits until the end of the frame and sets order one
 * above uiRootPanel's Canvas, e.g. 10 becomes 11.
 */
using UnityEngine;
using System.Collections;

public class UIDepth : MonoBehaviour
{
    public int order = 0;
    public GameObject uiRootPanel;
    public bool isUI = true;

    // Use this for initialization
    void Start()
    {
        UpdateOrder();
    }

    void OnEnable()
    {
        StartCoroutine(OnShow());
    }

    public void SortingCor()
    {
        StartCoroutine(OnShow());
    }

    IEnumerator OnShow()
    {
        yield return new WaitForEndOfFrame();
        if (uiRootPanel != null)
        {
            Canvas can = uiRootPanel.GetComponent<Canvas>();
            if (can != null)
            {
                order = can.sortingOrder + 1;
                UpdateOrder();
            }
        }
    }

    public void UpdateOrder()
    {
        if (isUI)
        {
            Canvas cans = this.GetComponent<Canvas>();
            if (cans == null)
                cans = this.gameObject.AddComponent<Canvas>();
            cans.overrideSorting = true;
            cans.sortingOrder = order;
        }
        else
        {
            // Only active child renderers are included.
            Renderer[] renders = this.GetComponentsInChildren<Renderer>();
            foreach (var item in renders)
            {
                item.sortingOrder = order;
            }
        }
    }//order变化的时候设置一次
}
