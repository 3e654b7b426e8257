/*
 * Shows one task: name with progress, experience and either a go button or a completed mark,
 * depending on status. A PlayerPrefs key made of the character name followed by the task's model
 * id records that the go button was used; while that key is empty, the mTask marker shows.
 * Clicking go parses functionUI, hides the xianwu panel and opens the window named there.
 */
using DG.Tweening;
using Game;
using System;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

// 任务行
public class XianWuTaskRow : MonoBehaviour
{
    // 内容
    [SerializeField]
    private Text mContent;

    // 经验
    [SerializeField]
    private Text mExperience;

    // 经验
    [SerializeField]
    private Text mExperienceName;

    // 离开按钮
    [SerializeField]
    private Button mBtnLeave;

    // 离开按钮文本
    [SerializeField]
    private Text mBtnLeaveText;

    // 任务
    [SerializeField]
    private Image mTask;

    // 已经完成
    [SerializeField]
    private Image mComplete;

    private XianwuTaskData data;
    /// <summary>
    /// Model id as a string. It forms the suffix of the PlayerPrefs key and is also the stored
    /// value.
    /// </summary>
    private string taskId;

    public void InitUI()
    {
        this.mBtnLeave.onClick.AddListener(delegate ()
        {
            this.OnClickBtnLeave(mBtnLeave);
        });

    }

    void Awake()
    {
        this.InitUI();
    }

    public void Refresh(XianwuTaskData task)
    {
        this.data = task;

        string name = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;
        string modelId = task.modelId.ToString();
        this.taskId = modelId;

        // For example, the name "A" with model id 12 gives the key "A12". GetString returns an
        // empty string until OnClickBtnLeave writes the key.
        string str = PlayerPrefs.GetString(name + task.modelId.ToString());
        if (string.IsNullOrEmpty(str))
        {
            mTask.gameObject.SetActive(true);
        }
        else
        {
            mTask.gameObject.SetActive(false);
        }

        // Status 1 shows the go button and status 2 shows the completed mark with the marker
        // hidden. Any other value only logs, so a reused row keeps the button states of its
        // previous task.
        if (task.status == 1)
        {
            this.mBtnLeave.gameObject.SetActive(true);
            this.mComplete.gameObject.SetActive(false);
        }
        else if (task.status == 2)
        {
            this.mBtnLeave.gameObject.SetActive(false);
            this.mComplete.gameObject.SetActive(true);
            mTask.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("仙令状态出现错误: " + task.status);
        }

        // 如果无功能
        if (string.IsNullOrEmpty(this.data.functionUI))
        {
            this.mBtnLeave.gameObject.SetActive(false);
        }
              
        mContent.text = task.name + string.Format("({0}/{1})", task.alreadyNum, task.numMax);

        this.mExperienceName.text = Helper.GetLanguage(50010532);
        this.mExperience.text = task.exp.ToString();
    }

    // 点击离开按钮
    private void OnClickBtnLeave(Button go)
    {
        string name = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Name;

        // Functionui=“0，关闭界面名:传递参数“
        string []ss = data.functionUI.Split(',');
        string functionUI = null;
        if (ss[0] == "0")
        {
            string[] inner = ss[1].Split(':');
            string mainWindow = inner[0];
            if (inner.Length >= 2)
            {
                functionUI = inner[1];
            }

            // 关闭主窗口
            UIManager.Instance.HideUI("ui_xianwu_panel");
            UIManager.Instance.ShowUI(mainWindow, functionUI);
            // Writing the key keeps the mTask marker hidden on this row's later refreshes for the
            // same character.
            PlayerPrefs.SetString(name + this.taskId, this.taskId);
        }
    }
}
