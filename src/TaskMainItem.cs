/*
 * Builds an expandable group of TaskSecondNode rows under a layout and resizes the surrounding
 * panels to fit. UpdateTask fills one child per task, registers each child with TasksManager,
 * hides leftover children and ends collapsed. OnControlClick then toggles between Open and Close.
 * m_isOpen is true after Close and false after Open, so it tells whether the next click opens the
 * group.
 */
using System.Collections.Generic;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class TaskMainItem : MonoBehaviour
{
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
    private TaskSecondNode m_secondNode;

    [SerializeField]
    private VerticalLayoutGroup m_Layout;

    [SerializeField]
    private RectTransform m_Content;

    private int m_showNumber;//显示的二级数量
    private int m_totalNumber;

    private bool m_init;

    private bool m_isOpen;//是否打开了(默认关闭)

    List<TaskSecondNode> m_nodeList = new List<TaskSecondNode>();

    void Awake()
    {
    }

    public void UpdateTask(List<Task> tasks)
    {
        if (tasks == null)
        {
            return;
        }
        // Only this item's own list is cleared; each call appends its nodes again to
        // TasksManager's shared list.
        m_nodeList.Clear();
        m_showNumber = tasks.Count;
        int i = 0;
        foreach (var item in tasks)
        {
            Transform child = UITools.InstantiateChild(i, m_Layout.transform);
            child.gameObject.SetActive(true);
            child.GetComponent<TaskSecondNode>().UpdateTask(item);
            BaseManager<TasksManager>.instance.m_TaskSecondNodeList.Add(child.GetComponent<TaskSecondNode>());
            m_nodeList.Add(child.GetComponent<TaskSecondNode>());
            i++;
        }

        // Children from index i onward are hidden; for example, 2 tasks under 4 existing children
        // hide children 2 and 3.
        for (int j = i; j < m_Layout.transform.transform.childCount; j++)
        {
            m_Layout.transform.transform.GetChild(j).gameObject.SetActive(false);
        }

        Close();
    }

    /// <summary>
    /// 打开数据
    /// </summary>
    public void Open()
    {
        m_down.enabled = true;
        m_up.enabled = false;
        m_mainMask.enabled = true;
        m_isOpen = false;
        foreach (var item in m_nodeList)
        {
            item.gameObject.SetActive(true);
        }

        m_totalNumber = 0;
        // This counts every active TaskSecondNode under m_Content, including rows of other items,
        // so the content height reflects the whole list.
        TaskSecondNode[] nodes = m_Content.GetComponentsInChildren<TaskSecondNode>();
        for (int j = 0; j < nodes.Length; j++)
        {
            if (nodes[j].gameObject.activeInHierarchy)
                m_totalNumber++;
        }

        // The expanded parent height is 85 plus 65 per row; 3 tasks give 85 + 195 = 280.
        transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(271, 85 + m_showNumber * 65);

        // The content height is 340 plus 65 per active row plus 20; 4 active rows give 340 + 260 +
        // 20 = 620.
        m_Content.sizeDelta = new Vector2(0, 340 + m_totalNumber * 65 + 20);

    }

    /// <summary>
    /// 关闭二级节点
    /// </summary>
    public void Close()
    {
        m_down.enabled = false;
        m_up.enabled = true;
        m_mainMask.enabled = false;
        m_isOpen = true;

        foreach (var item in m_nodeList)
        {
            item.gameObject.SetActive(false);
        }

        m_totalNumber = 0;
        TaskSecondNode[] nodes = m_Content.GetComponentsInChildren<TaskSecondNode>();
        for (int j = 0; j < nodes.Length; j++)
        {
            if (nodes[j].gameObject.activeInHierarchy)
                m_totalNumber++;
        }
        // When collapsed, the parent keeps only the 85-unit header height.
        transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(271, 85);

        m_Content.sizeDelta = new Vector2(0, 340 + m_totalNumber * 65 + 20);
    }

    /// <summary>
    /// 创建二级菜单
    /// </summary>
    void CreateSecondNode()
    {
    }

    /// <summary>
    /// 点击以后
    /// </summary>
    public void OnControlClick()
    {
        if (m_isOpen)
        {
            Open();
        }
        else
        {
            Close();
        }
    }
}
