/*
 * Builds a quest's client state from a server TaskRecord and its task config row. That state holds
 * the progress counters and state, target fields parsed from comma-separated condition strings,
 * and a reward list filtered by the player's career. RewardItem fills one displayed reward from
 * either a goods row or an experience amount. UpdateByMessage later refreshes only the counters
 * and state. SortWeight turns type, state and subtype into a number that CompareTo sorts
 * ascending. CreateByMessage must succeed first, since most getters read m_info.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.SingleInstance;

public struct RewardItem
{
    public string m_itemIcon;
    public int m_num;
    public bool m_bind;
    public int m_quality;
    public string m_name;
    public int m_exp;
    public int m_id;

    /// <summary>
    /// id must parse as an int that names an existing goods row; any exception is logged with the
    /// id and rethrown. num goes through TryParse, so an empty string gives 0, and bind is true
    /// only for exactly "1".
    /// </summary>
    public void InitItem(string id, string num, string bind)
    {
        try
        {
            var def = SingleInstance<GoodsDefManager>.instance.GetDataByID(int.Parse(id));
            m_id = def.m_id;
            m_itemIcon = def.m_icon;
            int.TryParse(num, out m_num);
            m_bind = string.Equals(bind, "1");
            m_quality = def.m_quality;
            m_name = def.m_name;
        }
        catch (System.Exception)
        {
            Debug.Log(string.Format("物品configId = {0}, reward字段", id));
            throw;
        }
    }

    /// <summary>
    /// Builds an experience reward with a fixed icon and a localized name; the amount goes into
    /// m_exp, while m_id and m_num keep their defaults.
    /// </summary>
    public void InitExp(int num)
    {
        int level = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
        m_exp = num;
        m_itemIcon = "icon_exp_da";
        m_bind = false;
        m_quality = 0;
        m_name = Helper.GetLanguage(60000083);
    }
}

public class Task : System.IComparable<Task>
{
    public int miniTaskType;
    /// <summary>
    /// Returns false only when the config row is missing, after the counters and state have already
    /// been copied. update only decides whether a Pet task hides the offer panel, and exceptions
    /// from parsing or RewardItem propagate.
    /// </summary>
    public bool CreateByMessage(TaskRecord mes, bool update = false)
    {
        m_curCount = mes.curValue;
        m_circleCount = mes.count;
        m_refreshCount = mes.refreshCount;
        m_rewardTimes = mes.rewardTimes;
        m_state = (Task_State)mes.state;
        m_info = SingleInstance<TaskDefManager>.instance.GetDataByID(mes.modelID);

        if (m_info != null && m_info.m_subType == (int)Sub_Task_Type.SpecialCountDown)
            Debug.Log(Helper.GetLanguage(m_info.m_name) + "环数：" + mes.count + " 奇遇任务奖励:" + mes.rewardTimes);

        if (m_info == null)
        {
            Debug.Log("没有任务ID：" + mes.modelID);
            return false;
        }

        if (m_info.m_type == (int)Task_Type.Pet)
        {
            if (!update)
                UIManager.Instance.HideUI("ui_offerTask_panel", false);
        }

        //conditions  
        var temps = Helper.SplitConfigStringByComma(Info.m_conditions);
        // m_conditions needs at least two comma parts, the target type and the target, plus an
        // optional third for the maximum number; a part that fails TryParse gives 0.
        if (!int.TryParse(temps[0], out m_taskTargetType))
        {
        }
        if (!int.TryParse(temps[1], out m_target))
        {
        }
        if (temps.Length > 2)
        {
            if (!int.TryParse(temps[2], out m_num))
            {
            }
        }

        var conditionsTarget = Info.m_conditionsTarget;
        // When m_conditionsTarget is empty it falls back to m_conditions, so both field groups
        // then hold the same leading numbers.
        if (string.IsNullOrEmpty(conditionsTarget))
        {
            conditionsTarget = m_info.m_conditions;
        }

        //conditionsTarget
        temps = Helper.SplitConfigStringByComma(conditionsTarget);
        // Each of the up to three parts is optional, and a missing part keeps the value from any
        // earlier call.
        if (temps.Length >= 1)
        {
            int.TryParse(temps[0], out m_conditionsTargetType);
        }
        if (temps.Length >= 2)
        {
            int.TryParse(temps[1], out m_conditionsTarget);
        }
        if (temps.Length >= 3)
        {
            int.TryParse(temps[2], out m_conditionsTargetParam);
        }

        //reward
        m_list.Clear();
        // Both lists are cleared so a repeated call rebuilds the rewards; ids only takes part in
        // the goods-id checks for the subtypes handled below.
        ids.Clear();

        // When configured, the experience entry is always the first reward.
        if (Info.m_exp != 0)
        {
            RewardItem item;
            item = new RewardItem();
            item.InitExp(Info.m_exp);
            m_list.Add(item);
        }

        // This subtype and Equal_Order get fixed goods rewards and return before the config reward
        // strings are read.
        if (m_info.m_subType == (int)Sub_Task_Type.SpecialCountDown)
        {
            RewardItem item;
            item = new RewardItem();
            item.InitItem("2000004", string.Empty, string.Empty);
            m_list.Add(item);
            return true;
        }

        if (m_info.m_subType == (int)Sub_Task_Type.Equal_Order)
        {
            RewardItem item;
            item = new RewardItem();
            item.InitItem("2000016", string.Empty, string.Empty);
            m_list.Add(item);

            RewardItem item1;
            item1 = new RewardItem();
            item1.InitItem("2000002", string.Empty, string.Empty);
            m_list.Add(item1);

            return true;
        }

        // m_reward takes precedence and m_rewardRandom is used only when it is empty; entries are
        // ';'-separated, each "career,goodsId,count,bind".
        string main = !string.IsNullOrEmpty(m_info.m_reward) ? m_info.m_reward : m_info.m_rewardRandom;

        if (!string.IsNullOrEmpty(main))
        {
            var ts = Helper.SplitConfigStringBySemicolon(main);

            if (ts.Length > 0)
            {
                for (int i = 0; i < ts.Length; i++)
                {
                    if (string.IsNullOrEmpty(ts[i]))
                    {
                        continue;
                    }

                    var fields = Helper.SplitConfigStringByComma(ts[i]);

                    Career_Type occupation = (Career_Type)int.Parse(fields[0]);

                    // Career 0 matches every player, and any other career matches only the
                    // player's own, e.g. "0,100,5,1" is kept for everyone.
                    if (occupation == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career || occupation == 0)
                    {
                        RewardItem item;
                        item = new RewardItem();
                        // These subtypes ignore the count field, so m_num is 0, and keep only the
                        // first entry per goods id; other subtypes keep every entry with its
                        // count.
                        if (m_info.m_subType == (int)Sub_Task_Type.Daily
                            || m_info.m_subType == (int)Sub_Task_Type.Characteristic
                            || m_info.m_subType == (int)Sub_Task_Type.Single
                            || m_info.m_subType == (int)Sub_Task_Type.Player
                            )
                        {
                            item.InitItem(fields[1], string.Empty, fields[3]);
                            if (!ids.Contains(item.m_id))
                            {
                                ids.Add(item.m_id);
                                m_list.Add(item);
                            }
                        }
                        else
                        {
                            item.InitItem(fields[1], fields[2], fields[3]);
                            m_list.Add(item);
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Looks up the config row only if it is missing; targets and rewards from CreateByMessage are
    /// left unchanged.
    /// </summary>
    public void UpdateByMessage(TaskRecord mes)
    {
        if (m_info == null)
        {
            m_info = SingleInstance<TaskDefManager>.instance.GetDataByID(mes.modelID);
        }

        // A main task already Completed ignores every update except one whose new state is Submit.
        if (Type == Task_Type.Main && m_state == Task_State.Completed && mes.state != (int)Task_State.Submit)
        {
            return;
        }

        m_refreshCount = mes.refreshCount;
        m_curCount = mes.curValue;
        m_circleCount = mes.count;
        m_rewardTimes = mes.rewardTimes;
        m_state = (Task_State)mes.state;
    }

    #region data
    public TaskDef Info
    {
        get
        {
            return m_info;
        }
    }

    public int ConfigID
    {
        get
        {
            return m_info.m_id;
        }
    }

    public List<RewardItem> GetReward()
    {
        return m_list;
    }

    public int NpcID
    {
        get
        {
            // Received tasks point at the receiving NPC and every other state at the completing
            // NPC; TalkID follows the same rule.
            return m_state == Task_State.Received ? ReceiveNpcID : CompleteNpcID;
        }
    }

    public int TalkID
    {
        get
        {
            return m_state == Task_State.Received ? ReceiveTalkID : CompletedTalkID;
        }
    }

    public int ReceiveTalkID
    {
        get
        {
            return m_info.m_receivedtalkID;
        }
    }

    public int CompletedTalkID
    {
        get
        {
            return m_info.m_completetalkid;
        }
    }

    public Task_State State
    {
        get
        {
            return m_state;
        }
    }

    public Task_Type Type
    {
        get
        {
            return (Task_Type)m_info.m_type;
        }
    }

    public Sub_Task_Type SubType
    {
        get
        {
            return (Sub_Task_Type)m_info.m_subType;
        }
    }

    public Task_Detai_Type TargetType
    {
        get
        {
            return (Task_Detai_Type)m_taskTargetType;
        }
    }

    public int Count
    {
        get
        {
            return m_curCount;
        }
    }

    public int CircleCount
    {
        get
        {
            return m_circleCount;
        }
    }

    public int RefreshCount
    {
        get
        {
            return m_refreshCount;
        }
    }

    public int RewardTimes
    {
        get
        {
            return m_rewardTimes;
        }
    }

    public int Target
    {
        get
        {
            return m_target;
        }
    }

    public int MaxNumber
    {
        get
        {
            return m_num;
        }
    }

    public TaskTargetType ConditionsTargetType
    {
        get
        {
            return (TaskTargetType)m_conditionsTargetType;
        }
    }

    public int ConditionsTarget
    {
        get
        {
            return m_conditionsTarget;
        }
    }

    public int ConditionsTargetParam
    {
        get
        {
            return m_conditionsTargetParam;
        }
    }

    private int ReceiveNpcID
    {
        get
        {
            return m_info.m_receivenpc;
        }
    }

    private int CompleteNpcID
    {
        get
        {
            return m_info.m_completenpc;
        }
    }

    /// <summary>
    /// Lower values come first under CompareTo. Offer, Huangbang and Shimen mini tasks get fixed
    /// values of 9884, 9893 and 9902. Others use 10000 - (weight + State*100 - (5 - SubType)), with
    /// weight 1000 for Main, 0 for Feeder and (5 - Type)*10 otherwise. For example, a Main task
    /// with State 1 and SubType 2 gives 10000 - (1000 + 100 - 3) = 8903.
    /// </summary>
    public int SortWeight
    {
        get
        {
            int weight = 0;

            if (miniTaskType == (int)MiniTaskType.OFFER)
            {
                weight = 20;

                return 10000 -( weight + 100 - 4);
            }

            if(miniTaskType == (int)MiniTaskType.HUANGBANG)
            {
                weight = 10;

                return 10000 - (weight + 100 - 3);
            }

            if (miniTaskType == (int)MiniTaskType.SHIMEN)
            {
                weight = 0;

                return 10000 - (weight + 100 - 2);
            }

            if (Type == Task_Type.Main)
            {
                weight = 1000;
            }
            else if (Type == Task_Type.Feeder)
            {
                weight = 0;
            }
            else
            {
                weight = (5 - (int)Type) * 10;
            }
            return 10000 - (weight + (int)State * 100 - (5 - (int)SubType));
        }
    }


    #endregion

    #region
    private TaskDef m_info;
    private Task_State m_state;
    private int m_curCount;
    private int m_circleCount;
    private int m_refreshCount;
    private int m_rewardTimes;
    private int m_num;

    private int m_taskTargetType;
    private int m_target;

    private int m_conditionsTargetType;
    private int m_conditionsTarget;
    private int m_conditionsTargetParam;

    /// <summary>
    /// Rebuilt by CreateByMessage and returned directly, not copied, by GetReward.
    /// </summary>
    private List<RewardItem> m_list = new List<RewardItem>();

    private List<int> ids = new List<int>();

    #endregion

    public int CompareTo(Task other)
    {
        // Orders ascending by SortWeight; tasks with equal weights compare equal, so an unstable
        // sort such as List.Sort may reorder them.
        return SortWeight.CompareTo(other.SortWeight);
    }
}
