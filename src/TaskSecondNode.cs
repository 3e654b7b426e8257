/*
 * A second-level task entry: a Toggle whose change reports this node's Task to the owning
 * UITaskPanel through OnSelect, with a name label set by UpdateTask. OnEnable switches this toggle
 * off if another active toggle in its group is already on. OnSelected and OnDisSelected set the
 * toggle directly, which fires OnToggle whenever the value actually changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 任务的二级节点
/// </summary>
public class TaskSecondNode : MonoBehaviour
{
    [SerializeField]
    Text m_name;
    [SerializeField]
    UITaskPanel m_taskPanel;
    Task m_task;
    public float Height
    {
        get { return 55f; }
    }

    void Awake()
    {
        transform.GetComponent<Toggle>().isOn = false;
        // The listener ignores the new state, so switching the toggle off also calls OnSelect with
        // this node's task.
        transform.GetComponent<Toggle>().onValueChanged.AddListener((state) =>
        {
            OnToggle();
        });
    }

    void OnEnable()
    {
        Toggle _thisToggle = GetComponent<Toggle>();
        // The Toggle must have a group assigned, since group is read directly.
        IEnumerable<Toggle> toggles = _thisToggle.group.ActiveToggles();
        foreach (Toggle toggle in toggles)
        {
            if (_thisToggle == toggle)
            {
                continue;
            }

            if (_thisToggle.isOn && toggle.isOn)
            {
                _thisToggle.isOn = false;
            }
        }
    }
    public void UpdateTask(Task task)
    {
        // The size is set before the null check, so a null task still gets the 300x65 size.
        GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 65f);
        m_task = task;
        if (null == m_task)
        {
            return;
        }
        // YouSuo tasks with a known next task show the max-count title and keep their earlier
        // GameObject name.
        if (task.miniTaskType == (int)MiniTaskType.YouSuoTaskType)
        {
            TaskDef taskDef = Util.SingleInstance.SingleInstance<TaskDefManager>.instance.GetDataByID(task.Info.m_nextID);
            if (taskDef != null)
            {
                m_name.text = string.Format(Util.Helper.GetLanguage(50010463), task.MaxNumber);
                return;
            }
        }
        gameObject.name = "Item_" + task.ConfigID;
        m_name.text = Util.Helper.GetLanguageWithoutColor(m_task.Info.m_name);
    }

    public void OnToggle()
    {
        m_taskPanel.OnSelect(m_task);
    }
    public void OnSelected()
    {
        transform.GetComponent<Toggle>().isOn = true;
    }

    public void OnDisSelected()
    {
        transform.GetComponent<Toggle>().isOn = false;
    }
}
