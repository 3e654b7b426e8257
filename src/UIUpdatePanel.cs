/*
 * Drives the startup loading screen: a progress bar fed by loading events, a download status text
 * and a two-button tips dialog. Awake registers the instance as the static reference that Error
 * uses. Handlers are attached in OnEnable and removed in OnDisable, and OnEnable also empties the
 * bar.
 */
using System;
using Game;

using UIFrameWork;

using Util;
using Util.SingleInstance;

using UnityEngine;
using UnityEngine.UI;

public class UIUpdatePanel : MonoBehaviour
{
    #region 进度条
    public static UIUpdatePanel instance;
    [SerializeField]
    private Text m_text_load_info;
    [SerializeField]
    private Text download;

    [SerializeField]
    private RectTransform progressCore;
    /// <summary>
    /// Full bar width; progress values from 0 to 1 are scaled against it.
    /// </summary>
    private const float coreWidth = 883;
    private const float coreHeight = 6;

    [SerializeField]
    private Transform tips;

    private float targetPercent = 0f;
    private float lastPercent = 0f;
    private float deltaTime = 0;
    private float motionDuration = 0.2f;

    public static void Error(string error)
    {
        // Reports the error as progress 0, so the bar moves back toward empty, and clears the
        // download text.
        instance._onProgress(0, error);
        instance.download.text = string.Empty;
    }

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        progressCore.sizeDelta = new Vector2(0, coreHeight);
        lastPercent = 0;
        targetPercent = 0;
        GameEventManager.Instance.AddEvent<float, string>(GameEventEnum.LoadingUI_Progress, _onProgress);
        GameEventManager.Instance.AddEvent<string>(GameEventEnum.Loading_Download, OnDownload);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<float, string>(GameEventEnum.LoadingUI_Progress, _onProgress);
        GameEventManager.Instance.RemoveEvent<string>(GameEventEnum.Loading_Download, OnDownload);
    }

    private void OnDownload(string obj)
    {
        download.text = obj;
    }

    private void _onProgress(float _progress, string _info)
    {
        // The new animation starts from the bar's current width rather than the last target, so an
        // update mid-animation does not jump back.
        lastPercent = progressCore.sizeDelta.x / coreWidth;
        targetPercent = _progress;
        deltaTime = 0;
        m_text_load_info.text = _info;
    }

    void Update()
    {
        // The 0.01 exponent makes the curve nearly instant: halfway through the 0.2 s window the
        // factor is about 0.993. Example: moving from 0.2 to 0.6, the width goes from 176.6 toward
        // 529.8.
        deltaTime = Mathf.Clamp(deltaTime + Time.deltaTime, 0, motionDuration);
        progressCore.sizeDelta = new Vector2(Mathf.Lerp(lastPercent * coreWidth, targetPercent * coreWidth, Mathf.Pow(deltaTime / motionDuration, 0.01f)),
            coreHeight);
    }

    //显示提示窗体
    public void ShowTips(string content, string okText, string cancelText, Action ok, Action cancel = null, string title = "提示")
    {
        tips.gameObject.SetActive(true);
        tips.Find("Content").GetComponent<Text>().text = content;
        tips.Find("TipsTitle").GetComponent<Text>().text = title;
        tips.Find("OK").GetChild(0).GetComponent<Text>().text = okText;
        tips.Find("Cancel").GetChild(0).GetComponent<Text>().text = cancelText;
        // Assigning OnClick replaces the earlier handler, so after each ShowTips call only its own
        // callbacks run.
        UIEventListener.Get(tips.Find("OK").gameObject).OnClick = (g) =>
        {
            // Confirming also resets and releases WaitForResponse before closing the dialog and
            // running ok.
            WaitForResponse.Reset();
            WaitForResponse.Release();

            tips.gameObject.SetActive(false);
            ok.Invoke();
        };

        UIEventListener.Get(tips.Find("Cancel").gameObject).OnClick = (g) =>
        {
            tips.gameObject.SetActive(false);
            // cancel is optional; without it, the button only closes the dialog.
            if (cancel != null) cancel.Invoke();
        };
    }
    #endregion
}
