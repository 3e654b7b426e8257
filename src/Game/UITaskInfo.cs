/*
 * Fills the task detail pane from a Task: name, description, progress text and up to six
 * UIItemCircle reward slots. A null task blanks every text and hides the slots. A YouSuo mini-task
 * whose next task has a definition shows a max-count title and a description that names the next
 * task. Any other task shows its localized name and description, a Count / MaxNumber progress line
 * unless the target is a dialogue, and its rewards.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    /// <summary>
    /// 任务右边的节点
    /// </summary>
    public class UITaskInfo : MonoBehaviour
    {
        [SerializeField]
        Text m_taskName;

        [SerializeField]
        Text m_loopHead;

        [SerializeField]
        Text m_loopCount;

        [SerializeField]
        Text m_taskComplete;

        [SerializeField]
        Text m_taskDes;

        [SerializeField]
        UIItemCircle[] m_items;
        /// <summary>
        /// The last task passed to UpdateInfo, kept so its rewards can be read.
        /// </summary>
        Task m_task;
        public void UpdateInfo(Task task)
        {
            m_task = task;
            if (null == m_task)
            {
                m_taskDes.text = string.Empty;
                m_taskName.text = string.Empty;
                m_loopCount.text = string.Empty;
                m_loopHead.text = string.Empty;
                m_taskComplete.text = string.Empty;
                // The loop always runs to 6 whatever the length of m_items, so the array needs at
                // least six slots.
                for (int i = 0; i < 6; i++)
                {
                    m_items[i].gameObject.SetActive(false);
                }
                return;
            }
            // This task type shows the max count and the next task's name, and returns with the
            // progress cleared and the reward slots hidden.
            if (task.miniTaskType == (int)MiniTaskType.YouSuoTaskType)
            {
                // When the next task id has no definition, this type falls through to the normal
                // display below.
                TaskDef taskDef = Util.SingleInstance.SingleInstance<TaskDefManager>.instance.GetDataByID(task.Info.m_nextID);
                if (taskDef != null)
                {
                    string name = Util.Helper.GetLanguage(taskDef.m_name);
                    m_taskName.text = string.Format(Util.Helper.GetLanguage(50010463), task.MaxNumber);
                    // MaxNumber fills the title format and the description's first placeholder;
                    // the second placeholder is the next task's localized name.
                    m_taskDes.text = string.Format(Util.Helper.GetLanguage(11000001), task.MaxNumber, name);
                    m_taskComplete.text = string.Empty;
                    for (int i = 0; i < 6; i++)
                    {
                        m_items[i].gameObject.SetActive(false);
                    }
                    return;
                }
            }
            m_taskDes.text = Util.Helper.GetLanguageWithoutColor(task.Info.m_taskDes);
            m_taskName.text = Util.Helper.GetLanguageWithoutColor(task.Info.m_name);
            // The loop texts are disabled here, not cleared, and the early returns above leave
            // them as they were.
            m_loopCount.enabled = false;
            m_loopHead.enabled = false;
            if (task.TargetType == ProtoMessage.Task_Detai_Type.PLAYER_DIALOGUE)
            {
                m_taskComplete.text = string.Empty;
            }
            else
            {
                // For example, Count 3 and MaxNumber 10 give "3 / 10".
                m_taskComplete.text = string.Format("{0} / {1}", task.Count, task.MaxNumber);
            }

            //取得奖励列表
            System.Collections.Generic.List<RewardItem> rewardlist = m_task.GetReward();
            int count = rewardlist.Count;
            // Slots beyond the reward count are hidden; with eight rewards only the first six
            // show.
            for (int i = 0; i < 6; i++)
            {
                if (i < count)
                {
                    m_items[i].gameObject.SetActive(true);
                    m_items[i].UpdateInfo(rewardlist[i]);
                }
                else
                {
                    m_items[i].gameObject.SetActive(false);
                }
            }
        }
        void UpDateItem()
        {
        }
    }
}
