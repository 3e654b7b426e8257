/*
 * Hides the UI root on Awake and shows the logo. After time + 1 seconds (2.5 by default) it hides
 * this group, reveals the UI and sets AppConst.LogoShowOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class LogoAnimation : MonoBehaviour
{
    CanvasGroup cg;

    CanvasGroup uiRoot;

    public float time = 1.5f;

    void Awake()
    {
        uiRoot = GameObject.FindWithTag("UIRoot").GetComponent<CanvasGroup>();
        cg = transform.GetChild(0).GetComponent<CanvasGroup>();

        uiRoot.alpha = 0;
    }

    IEnumerator Start()
    {
        cg.alpha = 1;

        yield return new WaitForSeconds(time + 1);

        GetComponent<CanvasGroup>().alpha = 0;
        uiRoot.alpha = 1;

        AppConst.LogoShowOver = true;

    }
}
