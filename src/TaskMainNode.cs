/*
 * First tree level of the task list, holding a fixed pool of six TaskSecondNode rows that Awake
 * creates. UpdateTaskIndo sorts the tasks, fills the first rows up to six, registers them with
 * TasksManager, and opens or closes instantly. OnControlClick instead starts a timed slide that
 * Update drives frame by frame. GetHeight reports the node's current height, including partway
 * through a slide, and IsAnimation says whether a slide is running.
 */
using System.Collections.Generic;
using Game;
using UIFrameWork;
using System;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

/// <summary>
/// 任务树形列表第一层node
/// </summary>
public class TaskMainNode : MonoBehaviour
{
    /// <summary>
    /// 子节点
    /// </summary>
    List<TaskSecondNode> m_nodeList = new List<TaskSecondNode>();
    /// <summary>
    /// 最大值
    /// </summary>
    int m_max = 6;

    [SerializeField]
    public Button m_button;

    [SerializeField]
    public Image m_mainBack;

    [SerializeField]
    public Image m_mainMask;

    [SerializeField]
    private Image m_up;

    [SerializeField]
    private Image m_down;

    [SerializeField]
    private Text m_mainText;

    [SerializeField]
    private Transform m_root;

    [SerializeField]
    private TaskSecondNode m_secondNode;

    private int m_showNumber;//显示的二级数量

    private bool m_init;

    private bool m_isOpen;//是否打开了(默认关闭)

    private bool m_animation;//是否播放动画

    FloatTimeCounter m_counter;

    private Vector3 m_startPos;

    public bool IsAnimation { get { return m_animation; } }

    void Awake()
    {
        m_counter = new FloatTimeCounter();

        CreateSecondNode();
        // The slide starts half the header height below the pivot, so a 60-unit header gives (0,
        // -30).
        m_startPos = new Vector3(0, -m_mainBack.rectTransform.sizeDelta.y * 0.5f);
        m_down.enabled = false;
        m_up.enabled = true;
    }

    /// <summary>
    /// 更新主节点下的二级任务信息
    /// </summary>
    /// <param name="tasks"></param>
    public void UpdateTaskIndo(Task[] tasks)
    {
        if (tasks == null)
        {
            return;
        }
        // The sort happens in place, so the caller's array is reordered; Task must be comparable.
        Array.Sort<Task>(tasks);

        // For example, 8 tasks give 6 shown rows and 2 tasks give 2.
        m_showNumber = Math.Min(tasks.Length, m_max);

        for (int i = 0; i < m_max; i++)
        {
            if (i < m_showNumber)
            {
                m_nodeList[i].gameObject.SetActive(true);
                m_nodeList[i].UpdateTask(tasks[i]);
                m_nodeList[i].GetComponent<Toggle>().isOn = false;
                BaseManager<TasksManager>.instance.m_TaskSecondNodeList.Add(m_nodeList[i]);
            }
            else
                m_nodeList[i].gameObject.SetActive(false);
        }

        // With no tasks the node only closes; otherwise Open places the rows at once, without a
        // slide.
        if (m_showNumber == 0)
            Close();
        else
            Open();
    }

    /// <summary>
    /// 打开一级列表--播放动画
    /// </summary>
    void OpenSecond()
    {
        // Rows are activated before the slide starts so that they are visible while they move.
        m_isOpen = true;
        m_animation = true;
        m_counter.ResetCounter();
        for (int i = 0; i < m_showNumber; i++)
        {
            m_nodeList[i].gameObject.SetActive(true);
        }
        m_down.enabled = true;
        m_up.enabled = false;
    }

    /// <summary>
    /// 关闭一级列表--播动画
    /// </summary>
    void CloseSecond()
    {
        // Rows stay active during the closing slide; Update hides them only when the slide ends.
        m_isOpen = false;
        m_animation = true;
        m_counter.ResetCounter();
        m_down.enabled = false;
        m_up.enabled = true;
    }

    public float GetHeight()
    {
        if (m_animation)//播放动画
        {
            // The progress is clamped to 1 and inverted while closing, so the height shrinks from
            // full back to the header alone.
            float lerp = m_counter.GetPassTime() * 5 * 100;
            if (lerp > 1)
            {
                lerp = 1;
            }
            if (!m_isOpen)
                lerp = 1 - lerp;
            // For example, with a 60-unit header, 3 rows of Height 80 and progress 0.5, the height
            // is 60 + 0.5 * 3 * 90 = 195.
            return m_mainBack.rectTransform.sizeDelta.y + (lerp * (m_showNumber * (m_secondNode.Height + 10)));
        }
        else
        {
            if (m_isOpen)//是否打开
            {
                return m_mainBack.rectTransform.sizeDelta.y + (m_showNumber * (m_secondNode.Height + 10));
            }
            else
                return m_mainBack.rectTransform.sizeDelta.y;
        }
    }

    /// <summary>
    /// 打开数据
    /// </summary>
    public void Open()
    {
        m_isOpen = true;
        for (int i = 0; i < m_showNumber; i++)
        {
            m_nodeList[i].gameObject.SetActive(true);
            // Row i sits 10 below the header plus i row pitches; with a 60 header and Height 80,
            // row 2 goes to y = -(60 + 180 + 10) = -250.
            m_nodeList[i].transform.localPosition = new Vector3(0, -(m_mainBack.rectTransform.sizeDelta.y + i * (m_secondNode.Height + 10) + 10));
        }
        m_down.enabled = true;
        m_up.enabled = false;
    }

    /// <summary>
    /// 关闭二级节点
    /// </summary>
    public void Close()
    {
        // Only the flag and the arrows change here; the rows keep their active state and
        // positions.
        m_isOpen = false;

        m_down.enabled = false;
        m_up.enabled = true;
    }

    /// <summary>
    /// 创建二级菜单
    /// </summary>
    void CreateSecondNode()
    {
        // The m_init guard keeps repeated calls from adding more rows to the pool.
        if (!m_init)
        {
            for (int i = 0; i < m_max; i++)
            {
                GameObject go = GameObject.Instantiate(m_secondNode.gameObject);
                go.transform.SetParent(m_root);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = m_startPos;
                go.SetActive(false);
                m_nodeList.Add(go.GetComponent<TaskSecondNode>());
            }
            m_showNumber = 0;
            m_init = true;
        }
    }

    void Update()
    {
        if (m_animation)
        {
            // The slide ends once progress passes 1; after a closing slide the shown rows are
            // deactivated.
            float lerp = m_counter.GetPassTime(100) * 5;
            if (lerp > 1)//播放结束
            {
                m_animation = false;
                if (!m_isOpen)///关闭
                {
                    for (int i = 0; i < m_showNumber; i++)
                    {
                        m_nodeList[i].gameObject.SetActive(false);
                    }
                }
            }
            else//正在播放动画中
            {
                // Inverting the progress moves closing rows from their slots back toward
                // m_startPos.
                if (!m_isOpen)///关闭
                {
                    lerp = 1 - lerp;
                }
                for (int i = 0; i < m_showNumber; i++)
                {
                    m_nodeList[i].transform.localPosition = Vector3.Lerp(m_startPos,
                        new Vector3(0, -(m_mainBack.rectTransform.sizeDelta.y + i * (m_secondNode.Height + 10) + 10)), lerp);
                }
            }
        }
    }

    public void OnControlClick()
    {
        if (!m_isOpen)
        {
            OpenSecond();
        }
        else
        {
            CloseSecond();
        }
    }
}
