/*
 * Handles map instance responses from the server. Most handlers store the message, or part of it,
 * on MapInstanceData or another manager and then raise a GameEventManager event with the message,
 * so listeners read data that is already updated. The trigger handlers work on TriggerManager
 * state instead: triggeredIdList marks the event ids already run, and triggerObjDic holds entries
 * keyed by event id. The reconnect handler clears both for the last recorded event and then
 * requests that event again.
 */
using Game;
using ProtoMessage;
using System;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;
using UnityEngine;
using System.Collections.Generic;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 进入副本响应
    /// </summary>
    public class ProcesserEnterMapInstanceResponse : ProcesserBase<EnterMapInstanceResponse, ProcesserEnterMapInstanceResponse>
    {
        public const int ID = 2041004;
        public ProcesserEnterMapInstanceResponse() { }

        public override void process()
        {
            // 存储队伍中自己的阵营
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide = m_ProtoObj.teamSide;
            // SetInfo is overloaded by argument type: here it takes the instance info, while the
            // records and cancel handlers below pass other types.
            BaseManager<MapInstanceData>.instance.SetInfo(m_ProtoObj.mapInstanceInfo);
            // Raised after TeamSide and the instance info are stored, so listeners see both.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_MapInstanceEnter, m_ProtoObj);
        }
    }

    /// <summary>
    /// 重连
    /// </summary>
    public class ProcesserMapInstanceReconnectResponse : ProcesserBase<MapInstanceReconnectResponse, ProcesserMapInstanceReconnectResponse>
    {
        public const int ID = 2041042;
        public ProcesserMapInstanceReconnectResponse() { }

        public override void process()
        {
            BaseManager<MapInstanceData>.instance.eventids.Clear();
            BaseManager<MapInstanceData>.instance.eventids = m_ProtoObj.evenId;
            string eventIdsText = string.Empty;
            foreach (var item in m_ProtoObj.evenId)
            {
                // Each id is followed by "|", so ids 3 and 7 are logged as "3|7|"; this text is
                // used only for the log line.
                eventIdsText = eventIdsText + item + "|";
            }
            Debug.Log("副本收到服务器重连记录的事件ID：" + eventIdsText);
            // The last id in the list becomes the current event, so with ids 3 and 7, eventid
            // becomes 7. An empty list leaves eventid at its previous value.
            if (BaseManager<MapInstanceData>.instance.eventids.Count >0)
            {
                BaseManager<MapInstanceData>.instance.eventid = BaseManager<MapInstanceData>.instance.eventids[BaseManager<MapInstanceData>.instance.eventids.Count - 1];
            }

            int eventid = BaseManager<MapInstanceData>.instance.eventid;
            // Nothing is cleared or requested unless eventid is positive.
            if (BaseManager<MapInstanceData>.instance.eventid > 0)
            {
                // Removing the id from triggeredIdList lets a later server event with this id pass
                // the check in ProcesserMapInstanceServerEventResponse and run again.
                if (MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggeredIdList.Contains(eventid))
                {
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggeredIdList.Remove(eventid);
                }
                // The same id is also dropped from triggerObjDic. Both removals check first, so an
                // id missing from either collection is simply skipped.
                if (MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.ContainsKey(eventid))
                {
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Remove(eventid);
                }

                TriggerEventInfo ti = MonoSingleInstanceDontDestroy<TriggerManager>.instance.GetTriggerEventInfo(eventid);
                // The event ids that GetEventParam returns for this event's trigger id are removed
                // from triggerObjDic as well. This step is skipped when the info is missing or has
                // no trigger id.
                if (ti != null && !string.IsNullOrEmpty(ti.triggerid))
                {
                    List<int> eventList = MonoSingleInstanceDontDestroy<TriggerManager>.instance.GetEventParam(ti.triggerid);
                    foreach (int id in eventList)
                    {
                        if (MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.ContainsKey(id))
                        {
                            MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Remove(id);
                        }
                    }
                }
                // The event is requested only after all local state for it has been cleared.
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqMapInstanceEvent(eventid);
            }
        }
    }

    public class ProcesserMapInstanceInfoChangeResponse : ProcesserBase<MapInstanceInfoChangeResponse, ProcesserMapInstanceInfoChangeResponse>
    {
        public const int ID = 2041014;
        public ProcesserMapInstanceInfoChangeResponse() { }

        public override void process()
        {
            // The log reads leaveTime from the incoming info, which SetInfo then stores on
            // MapInstanceData before MapInstanceInfoChange is raised.
            Debug.Log("收到副本层级改变消息：  剩余时间：" + m_ProtoObj.mapInstanceInfo.leaveTime);
            BaseManager<MapInstanceData>.instance.SetInfo(m_ProtoObj.mapInstanceInfo);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MapInstanceInfoChange, m_ProtoObj);
        }
    }

    public class ProcesserQuitMapInstanceResponse : ProcesserBase<QuitMapInstanceResponse, ProcesserQuitMapInstanceResponse>
    {
        public const int ID = 2041008;
        public ProcesserQuitMapInstanceResponse() { }

        public override void process()
        {
        }
    }

    public class ProcesserMapInstanceDamageRecordResponse : ProcesserBase<MapInstanceDamageRecordResponse, ProcesserMapInstanceDamageRecordResponse>
    {
        public const int ID = 2041002;
        public ProcesserMapInstanceDamageRecordResponse() { }

        public override void process()
        {
            // Only raises the event; this handler stores the damage record on no manager.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_MapInstance_DamageRecord, m_ProtoObj);
        }
    }

    public class ProcesserMapInstanceRecordsResponse : ProcesserBase<MapInstanceRecordsResponse, ProcesserMapInstanceRecordsResponse>
    {
        public const int ID = 2041032;
        public ProcesserMapInstanceRecordsResponse() { }

        public override void process()
        {
            // This SetInfo overload takes the records rather than the instance info, and it runs
            // before the event.
            BaseManager<MapInstanceData>.instance.SetInfo(m_ProtoObj.records);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_MapInstanceRecords, m_ProtoObj);
        }
    }

    public class ProcesserMapInstanceFinishResponse : ProcesserBase<MapInstanceFinishResponse, ProcesserMapInstanceFinishResponse>
    {
        public const int ID = 2041016;
        public ProcesserMapInstanceFinishResponse() { }

        public override void process()
        {
            //服务器消息：副本已结束
            BaseManager<MapInstanceData>.instance.GetMapCopyFinishMessage(m_ProtoObj);
            // Raised after GetMapCopyFinishMessage has handled the message, so listeners see its
            // result.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_MapInstanceFinish, m_ProtoObj);
        }
    }


    /// <summary>
    /// 进入副本预约确认
    /// </summary>
    public class ProcesserEnterMapInstanceConfirmResponse : ProcesserBase<EnterMapInstanceConfirmResponse, ProcesserEnterMapInstanceConfirmResponse>
    {
        public const int ID = 2041018;
        public ProcesserEnterMapInstanceConfirmResponse() { }

        /// <summary>
        /// Hands the confirm message to MutilPlayerEnterMapReadyCheck and raises no event itself.
        /// </summary>
        public override void process()
        {
            //服务器消息：预约进图确认
            BaseManager<MapInstanceData>.instance.MutilPlayerEnterMapReadyCheck(m_ProtoObj);
        }
    }


    public class ProcesserEnterMapInstanceCancelResponse : ProcesserBase<EnterMapInstanceCancelResponse, ProcesserEnterMapInstanceCancelResponse>
    {
        public const int ID = 2041020;
        public ProcesserEnterMapInstanceCancelResponse() { }

        /// <summary>
        /// Passes the whole cancel message to another SetInfo overload; no event is raised here.
        /// </summary>
        public override void process()
        {
            //服务器消息：预约进图取消进图
            BaseManager<MapInstanceData>.instance.SetInfo(m_ProtoObj);
        }
    }

    public class ProcesserWorldBossInfoResponse : ProcesserBase<WorldBossInfoResponse, ProcesserWorldBossInfoResponse>
    {
        public const int ID = 2041022;
        public ProcesserWorldBossInfoResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.WorldBoss_Update, m_ProtoObj);
        }
    }

    public class ProcesserMapInstanceRefreshResponse : ProcesserBase<MapInstanceRefreshResponse, ProcesserMapInstanceRefreshResponse>
    {
        public const int ID = 2041028;
        public ProcesserMapInstanceRefreshResponse() { }

        public override void process()
        {
            // curEventID takes the message's id even when it is zero or negative; only the
            // guidance below needs the id to be positive and known.
            MonoSingleInstanceDontDestroy<TriggerManager>.instance.curEventID = m_ProtoObj.evenId;
            //自动寻路下一个无痕点为刷新的id
            int refreshid = m_ProtoObj.evenId;
            if (refreshid > 0)
            {
                TriggerEventInfo info = MonoSingleInstanceDontDestroy<TriggerManager>.instance.GetTriggerEventInfo(refreshid);
                if (info != null)
                {
                    // targetPos is set before AutoFindNextTarget and ShowNextWayGuide are called.
                    // If GetTriggerEventInfo returns null, neither call is made and the previous
                    // target stays.
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.targetPos = info.position;
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.AutoFindNextTarget();
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.ShowNextWayGuide();
                }
            }
        }
    }

    public class ProcesserMapInstanceServerEventResponse : ProcesserBase<MapInstanceServerEventResponse, ProcesserMapInstanceServerEventResponse>
    {
        public const int ID = 2041030;
        public ProcesserMapInstanceServerEventResponse() { }

        public override void process()
        {
            int evenid = m_ProtoObj.evenId;

            // An id already in triggeredIdList is ignored, so a repeated server event runs its
            // trigger only once, unless the reconnect handler has removed it.
            if (!MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggeredIdList.Contains(evenid))
            {
                // The id is marked before the info lookup, so an id with no trigger info is still
                // recorded, and later messages with it are ignored.
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggeredIdList.Add(evenid);

                TriggerEventInfo info = MonoSingleInstanceDontDestroy<TriggerManager>.instance.GetTriggerEventInfo(evenid);

                if (info == null)
                {
                    return;
                }

                // Type 0 passes the info's trigger id to OnTriggers; any other type passes the
                // event id itself to OnTrigger.
                if (info.type == 0)
                {
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.OnTriggers(info.triggerid);
                }
                else
                {
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.OnTrigger(evenid);
                }
            }
        }
    }

    /// <summary>
    /// 服务器推送副本导航
    /// </summary>
    public class ProcesserMapInstanceNavigationResponse : ProcesserBase<MapInstanceNavigationResponse, ProcesserMapInstanceNavigationResponse>
    {
        public const int ID = 2041044;
        public ProcesserMapInstanceNavigationResponse() { }

        public override void process()
        {
            Debug.Log("收到副本导航消息");
            // Kept on MapInstanceData so later readers can fetch the last navigation data, then
            // raised for current listeners.
            BaseManager<MapInstanceData>.instance.mapInstanceNavigationData = m_ProtoObj;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_MapInstanceNavigation, m_ProtoObj);
        }
    }

    public class ProcesserMapInstanceChangePersonStateResponse : ProcesserBase<MapInstanceChangePersonStateResponse, ProcesserMapInstanceChangePersonStateResponse>
    {
        public const int ID = 2041034;
        public ProcesserMapInstanceChangePersonStateResponse() { }

        public override void process()
        {

        }
    }


    /// <summary>
    /// 爬塔排行结果
    /// </summary>
    public class ProcesserBabelRankResponse : ProcesserBase<BabelRankResponse, ProcesserBabelRankResponse>
    {
        public const int ID = 2041024;
        public ProcesserBabelRankResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_BabelRank, m_ProtoObj);
        }
    }


    /// <summary>
    /// 爬塔领取成功应答
    /// </summary>
    public class ProcesserReceiveBabelAwardResponse : ProcesserBase<ReceiveBabelAwardResponse, ProcesserReceiveBabelAwardResponse>
    {
        public const int ID = 2041026;
        public ProcesserReceiveBabelAwardResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_ReceiveBabelAward, m_ProtoObj);
        }
    }

    /// <summary>
    /// 爬塔基础信息
    /// </summary>
    public class ProcesserBabelBaseInfoResponse : ProcesserBase<ProtoMessage.BabelBaseInfoResponse, ProcesserBabelBaseInfoResponse>
    {
        public const int ID = 2041040;
        public ProcesserBabelBaseInfoResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_BabelBaseInfo, m_ProtoObj);
        }
    }


    /// <summary>
    /// 精英佣兵列表
    /// </summary>
    public class ProcesserRobotListResponse : ProcesserBase<RobotListResponse, ProcesserRobotListResponse>
    {
        public const int ID = 2041036;
        public ProcesserRobotListResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_RobotList, m_ProtoObj);
        }
    }

    /// <summary>
    /// 雇佣机器人应答
    /// </summary>
    public class ProcesserEmployRobotResponse : ProcesserBase<EmployRobotResponse, ProcesserEmployRobotResponse>
    {
        public const int ID = 2041038;
        public ProcesserEmployRobotResponse() { }

        public override void process()
        {
            // 应答后  需要更新机器人列表
            BaseManager<RobotInfoManager>.instance.ReceiveRobotInfoList(m_ProtoObj.robot);

            // Raised after the reply's robot list has been handed to RobotInfoManager, so
            // listeners see the updated list.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_EmployRobot, m_ProtoObj);
        }
    }

    public class ProcesserLianXianLuMapInfoResponse : ProcesserBase<LianXianLuMapInfoResponse, ProcesserLianXianLuMapInfoResponse>
    {
        public const int ID = 2041046;
        public ProcesserLianXianLuMapInfoResponse() { }

        public override void process()
        {
            // The whole response is kept on MapInstanceData. The difficulty and detail handlers
            // below do the same with their own responses before raising their events.
            BaseManager<MapInstanceData>.Instance.LianXianLuMapInfoResponse = m_ProtoObj;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_LianXianLuMapInfo, m_ProtoObj);
        }
    }

    public class ProcesserLianXianLuDifficultyInfoResponse : ProcesserBase<LianXianLuDifficultyInfoResponse, ProcesserLianXianLuDifficultyInfoResponse>
    {
        public const int ID = 2041048;
        public ProcesserLianXianLuDifficultyInfoResponse() { }

        public override void process()
        {
            BaseManager<MapInstanceData>.Instance.LianXianLuDifficultyInfoResponse = m_ProtoObj;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_LianXianLuDifficultyInfo, m_ProtoObj);
        }
    }

    public class ProcesserLianXianLuDetailInfoResponse : ProcesserBase<LianXianLuDetailInfoResponse, ProcesserLianXianLuDetailInfoResponse>
    {
        public const int ID = 2041050;
        public ProcesserLianXianLuDetailInfoResponse() { }

        public override void process()
        {
            BaseManager<MapInstanceData>.instance.lianXianLuDetailInfo = m_ProtoObj;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_LianXianLuDetailInfo, m_ProtoObj);
        }
    }

    public class ProcesserLianXianLuGetAwardResponse : ProcesserBase<LianXianLuGetAwardResponse, ProcesserLianXianLuGetAwardResponse>
    {
        public const int ID = 2041052;
        public ProcesserLianXianLuGetAwardResponse() { }

        public override void process()
        {
            // Unlike the other LianXianLu handlers, this one hands the message to UpdateLXLData
            // instead of storing it whole.
            BaseManager<MapInstanceData>.Instance.UpdateLXLData(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_LianXianLuGetAward, m_ProtoObj);
        }
    }

    public class ProcesserXianMoJieInfoResponse : ProcesserBase<XianMoJieInfoResponse, ProcesserXianMoJieInfoResponse>
    {
        public const int ID = 2041054;
        public ProcesserXianMoJieInfoResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_XianMoJieInfo, m_ProtoObj);
        }
    }

    public class ProcesserXianMoJieDialogueResponse : ProcesserBase<XianMoJieDialogueResponse, ProcesserXianMoJieDialogueResponse>
    {
        public const int ID = 2041058;
        public ProcesserXianMoJieDialogueResponse() { }

        /// <summary>
        /// Calls ShowNpcTalk only when IsCaptain returns false, passing the language and NPC ids
        /// from the message; the completion callback it passes does nothing.
        /// </summary>
        public override void process()
        {
            //队友不能触发对话
            if (!BaseManager<TeamInfoManager>.instance.IsCaptain())
                SingleInstance<GameGlobalData>.instance.ShowNpcTalk(m_ProtoObj.languageId, m_ProtoObj.npcId, () => { });
        }
    }
}
