/*
 * Drives map-instance scripted events on the client. Trigger definitions arrive through
 * `RecieveTriggerData`, or are loaded lazily from the current map's XML config in
 * `GetTriggerEventInfo`, and are kept in `triggerInfoDic`, with monster and NPC subsets in their
 * own tables. `OnTrigger` dispatches one definition by its type. It spawns `Trigger` objects for
 * areas, guides and light walls, asks the server to refresh monsters, NPCs or collectables, and
 * runs dialogue, panels and effects. It then reports each id in the definition's `triggerid` chain
 * through `ReqAllMapInstanceServerEvent`. Entering a spawned area leads back into `OnTriggers`,
 * and `AutoFindNextTarget` walks the character toward the latest area.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using AI;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    public class TriggerManager : Util.BaseMonoManager<TriggerManager>
    {
        // 地图实例事件ID
        public int curEventID = 0;
        // 触发器数据
        public Dictionary<int, TriggerEventInfo> triggerInfoDic = new Dictionary<int, TriggerEventInfo>();
        /// <summary>
        /// This holds the spawned `Trigger` objects. They are keyed by info id in `OnTrigger` and
        /// by config key for the light walls built in `GetTriggerEventInfo`. The `Area` and
        /// `Way_Guide` cases check it, so an id spawns at most one object while its entry remains.
        /// </summary>
        public Dictionary<int, Trigger> triggerObjDic = new Dictionary<int, Trigger>();

        /// <summary>
        /// This holds the `Show_Monster` definitions only. `GetMonsterModelID` and `GetLightWallID`
        /// read `param` from here, so ids of other types give 0 there.
        /// </summary>
        public Dictionary<int, TriggerEventInfo> triggerMonsterDic = new Dictionary<int, TriggerEventInfo>();
        /// <summary>
        /// This holds the `Show_Npc` definitions only.
        /// </summary>
        public Dictionary<int, TriggerEventInfo> triggerNpcDic = new Dictionary<int, TriggerEventInfo>();
        /// <summary>
        /// The position of the latest `Area` trigger spawned by `OnTrigger`. `AutoFindNextTarget`
        /// walks toward it and `NextWayGuide` measures its distance against it. `Clear` sets it
        /// back to zero.
        /// </summary>
        public Vector3 targetPos = new Vector3();

        public bool bSendData = false;

        // 点亮的锚点
        public List<int> triggeredIdList = new List<int>();

        private NextWayGuide guide;
        /// <summary>
        /// Starts false, so `AutoFindNextTarget` does nothing until `SetAutoFindNextTarget(true)`
        /// is called.
        /// </summary>
        private bool autoFindNext;

        public TriggerManager()
        {
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
            // `Free` drops all per-map state through `Clear`, which includes stopping this
            // manager's coroutines.
            Clear();
        }

        /// <summary>
        /// When ids repeat, the first entry wins. An info whose id is already present is ignored in
        /// each table, so a changed definition only takes effect after `DeleteEvent` or `Clear`
        /// removes the old one.
        /// </summary>
        public void RecieveTriggerData(TriggerEventInfo info)
        {
            if(!triggerInfoDic.ContainsKey(info.id))
            {
                triggerInfoDic.Add(info.id, info);
            }
            if (info.type == (int)Trigger_Type.Show_Monster)
            {
                if (!triggerMonsterDic.ContainsKey(info.id))
                {
                    triggerMonsterDic.Add(info.id, info);
                }
            }
            else if (info.type == (int)Trigger_Type.Show_Npc)
            {
                if (!triggerNpcDic.ContainsKey(info.id))
                {
                    triggerNpcDic.Add(info.id, info);
                }
            }
               
        }

        /// <param name="type">2.刷怪 3.刷npc 4.采集物</param>
        public void ReqMapInstanceRefresh(int type, int eventid, int modelid)
        {
            // `OnTrigger` sends type 2 for each monster model id, 3 for each NPC id and 4 for each
            // collectable id, each time paired with the triggering event id.
            MapInstanceRefreshRequest sendData = new MapInstanceRefreshRequest();
            sendData.type = type;
            sendData.evenId = eventid;
            sendData.modelID = modelid;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(sendData.msgID, sendData);
        }

        // 0.决斗场 1.精英场 2.活动场景 3.对话 5.触发器怪物
        public void ReqMapInstanceChangePersonState(int state, long id)
        {
            // The `Talk` case sends state 2 together with an NPC's `mInfoBase.ID` after a dialogue
            // whose third value is 1.
            MapInstanceChangePersonStateRequest sendData = new MapInstanceChangePersonStateRequest();
            sendData.state = state;
            sendData.id = id;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(sendData.msgID, sendData);
        }

        public void ReqMapInstanceEvent(int eventid)
        {
            MapInstanceEventRequest sendData = new MapInstanceEventRequest();
            // Reports one event id to the server. `ReqAllMapInstanceServerEvent` calls this once
            // for each id in a chain, and the `Light_Wall` case calls it for its own id.
            sendData.evenId = eventid;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(sendData.msgID, sendData);
        }

        public void DeleteEvent(int id)
        {
            // This removes only the definition; `DeleteTrigger` handles the spawned object. A
            // missing id is ignored.
            if(triggerInfoDic.ContainsKey(id))
            {
                triggerInfoDic.Remove(id);
            }
        }

        public void DeleteTrigger(int id)
        {
            if(triggerObjDic.ContainsKey(id))
            {
                // The object is destroyed before its entry is dropped. Ids without an object are
                // ignored.
                triggerObjDic[id].Delete();
                triggerObjDic.Remove(id);
            }
        }

        public TriggerEventInfo GetTriggerEventInfo(int id)
        {
            // An empty table causes a reload from config. If the config is missing or has no
            // entries, the reload is tried again on every call.
            if(triggerInfoDic.Count == 0)
            {
                // 拉取触发器信息
                XmlConfigMap map = new XmlConfigMap();
                // The file name passed is the current map id as text; for example, map 1002 loads
                // "1002".
                map.LoadFile(SingleInstance<SceneManager>.Instance.CurScene.MapID.ToString());
                TriggerEventXmlConfig objConfig = map.Get<TriggerEventXmlConfig>();
                if (objConfig != null)
                {
                    // The info, monster and object tables are emptied before refilling, while the
                    // NPC table is kept, where `RecieveTriggerData` leaves first entries in place.
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerInfoDic.Clear();
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerMonsterDic.Clear();
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Clear();
                    foreach (var item in objConfig.m_data)
                    {
                        MonoSingleInstanceDontDestroy<TriggerManager>.instance.RecieveTriggerData(item.Value);
                        // 光墙
                        if (item.Value.type == 1 && !Util.BaseManager<MapInstanceData>.instance.eventids.Contains(item.Value.id))
                        {
                            // A type 1 entry gets a wall object only when its id is not in
                            // `MapInstanceData.eventids`, so events listed there stay without a
                            // wall.
                            var trigger = Util.Helper.CreateGameObject<Trigger>();
                            trigger.name = "TriggerEvent_LightWall_" + item.Key;
                            trigger.InitInfo(item.Value);
                            MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Add(item.Key, trigger); // 光墙 区域显示
                        }
                    }
                }
            }          

            if (triggerInfoDic.ContainsKey(id))
            {
                // The id is looked up after any reload; an id absent even then gives null.
                return triggerInfoDic[id];
            }
            return null;
        }

        /// <summary>
        /// 获取第一个地图副本事件id
        /// </summary>
        /// <returns></returns>
        public int GetFirstEventID()
        {
            // The result is a fixed value from `GameDefine` and does not depend on the loaded
            // triggers.
            return GameDefine.mapinstanceInitID;
        }

        /// <summary>
        /// 获取怪物模型ID
        /// </summary>
        /// <returns></returns>
        public int GetMonsterModelID(int id)
        {
            if (triggerMonsterDic.ContainsKey(id))
            {
                string param = triggerMonsterDic[id].param;
                string[] str_params = Util.Helper.SplitConfigStringByComma(param);
                int modelID = 0;
                // The model id is the whole `param` when it is a single integer. For example, a
                // single part "1005" gives 1005, while two parts, a non-number or an unknown id
                // give 0.
                if (str_params.Length == 1 && int.TryParse(str_params[0], out modelID))
                {
                    return modelID;
                }
            }
            return 0;
        }

        /// <summary>
        /// 光墙ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetLightWallID(int id)
        {
            if (triggerMonsterDic.ContainsKey(id))
            {
                string param = triggerMonsterDic[id].param;
                string[] str_params = Util.Helper.SplitConfigStringByComma(param);
                int modelID = 0;
                // Exactly three parts are needed and the third is returned; parts 5, 6 and 7 give
                // 7, and any other count gives 0.
                if (str_params.Length == 3 && int.TryParse(str_params[2], out modelID))
                {
                    return modelID;
                }
            }
            return 0;
        }

        public int GetTalkID(int id, out int npcid)
        {
            if (triggerInfoDic.ContainsKey(id))
            {
                string param = triggerInfoDic[id].param;
                string[] str_params = Util.Helper.SplitConfigStringByComma(param);
                int talkid = 0;
                // `param` must be exactly two integers, NPC id then talk id; for example, 12 and
                // 300 set `npcid` to 12 and return 300. Any other shape returns 0 with `npcid`
                // reset to 0, including when only the first part parsed.
                if (str_params.Length == 2 && int.TryParse(str_params[0], out npcid) && int.TryParse(str_params[1], out talkid))
                {
                    return talkid;
                }
            }
            npcid = 0;
            return 0;
        }

        // 广播的地图节点数据
        public List<int> GetEventParam(string str)
        {
            List<int> param = new List<int>();
            // Null or empty input gives an empty list, never null.
            if (string.IsNullOrEmpty(str))
                return param;            
            string[] strings = Util.Helper.SplitConfigStringByComma(str);
            foreach (var item in strings)
            {
                // Parts that `Util.Helper.IsNumeric` rejects are dropped, so parts "3", "x" and
                // "5" give [3, 5].
                if (Util.Helper.IsNumeric(item))
                {
                    param.Add(int.Parse(item));
                }
            }
            return param;
        }

        // 根据阵营获取广播的地图节点id数据
        public List<int> GetEventTriggerIDs(string str)
        {
            // Parses the same way as `GetEventParam`. This is the form used for `triggerid`
            // chains.
            List<int> param = new List<int>();
            if (string.IsNullOrEmpty(str))
                return param;            
            string[] strings = Util.Helper.SplitConfigStringByComma(str);
            foreach (var item in strings)
            {
                if (Util.Helper.IsNumeric(item))
                {
                    param.Add(int.Parse(item));
                }
            }
            return param;
        }

        /// <summary>
        /// 根据阵营选择 player_group: 1 队长 2 队员 
        /// </summary>
        /// <param name="triggerStrs"></param>
        public void OnTriggers(string triggerStrs)
        {
            // Null or empty input fires nothing.
            if (string.IsNullOrEmpty(triggerStrs))
                return;
            string currents = string.Empty;
            string[] indexs = Util.Helper.SplitConfigStringBySemicolon(triggerStrs);
            // 阵营0:单人 1:队长 2:队员
            if (indexs.Length == 2)
            {
                // With exactly two parts, a solo player or the team captain takes the first part
                // and other team members take the second. For example, with parts "12,13" and
                // "20", the captain fires 12 and 13 and a member fires 20. Any other part count
                // uses the whole string as one list.
                if (Util.BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
                {
                    if (Util.BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().captainId ==
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                    {
                        currents = indexs[0];
                    }
                    else
                    {
                        currents = indexs[1];
                    }
                }
                else
                {
                    currents = indexs[0];
                }
            }
            else
            {
                currents = triggerStrs;
            }          

            List<int> triggerIDs = GetEventTriggerIDs(currents);
            foreach (var item in triggerIDs)
            {
                // Ids of zero or below are skipped.
                if (item > 0)
                {
                    OnTrigger(item);
                }
            }
        }
        /// <summary>
        /// 服务器推送，触发器或剧情触发
        /// </summary>
        public void OnTrigger(int id)
        {
            TriggerEventInfo m_triggerInfo;
            List<int> m_eventParam = new List<int>();
            // This reads the singleton's table. An unknown id does nothing at all, not even the
            // final update event.
            if (MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerInfoDic.TryGetValue(id, out m_triggerInfo))
            {
                // `param` is parsed to integers for every type except 9. The `Effect` case splits
                // `param` itself instead of using this list.
                if (!string.IsNullOrEmpty(m_triggerInfo.param) && m_triggerInfo.type != 9)
                    m_eventParam = GetEventParam(m_triggerInfo.param);

                // This is in seconds. Only the `Show_Monster` and `Effect` cases use it; the
                // others act at once.
                int delaySecond = m_triggerInfo.delay;

                switch ((Trigger_Type)m_triggerInfo.type)
                {
                    // Nothing is spawned; only the `triggerid` chain is reported.
                    case Trigger_Type.None:
                        {
                            // ID 3开门(3刷怪刷...) =>那么下一次的3在此完成触发
                            ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                        }
                        break;
                    case Trigger_Type.Light_Wall:
                        {
                            // The wall object is removed, the wall's own id is reported, and then
                            // its chain is reported.
                            DeleteTrigger(m_triggerInfo.id);
                            ReqMapInstanceEvent(m_triggerInfo.id);
                            ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                        }
                        break;
                    case Trigger_Type.Show_Monster:
                        {
                            // After `delay` seconds the coroutine sends one monster refresh per
                            // model id, spaced 2 seconds apart. `Clear` can stop it between sends.
                            Util.Helper.AddDelayAction(delaySecond, () =>
                            {
                                StartCoroutine(WaitForReqMonsterRefresh(m_eventParam, id, m_triggerInfo));
                            });
                        }
                        break;
                    case Trigger_Type.Show_Npc:
                        {
                            // Each NPC id gets a refresh, and the chain is reported once per id as
                            // well. An empty list sends neither.
                            foreach (var item in m_eventParam)
                            {
                                MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqMapInstanceRefresh(3, id, item);
                                ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                                Debug.Log("通知服务器显示npc ID：" + item);
                            }
                        }
                        break;
                    case Trigger_Type.Area:
                        {
                            // An area spawns only once per id while its entry stays. When the
                            // player later enters it, the `Trigger` object calls `OnTriggers` with
                            // the area's `triggerid`.
                            if (!MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.ContainsKey(m_triggerInfo.id))
                            {
                                //接受服务器通知 触发器区域消失，增加触发器进行区域显示/区域检测
                                var trigger = Util.Helper.CreateGameObject<Trigger>();
                                trigger.name = "TriggerEvent_" + m_triggerInfo.id;
                                trigger.InitInfo(m_triggerInfo);
                                MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Add(m_triggerInfo.id, trigger); // 光墙 区域显示
                                // This makes the new area the walking target before
                                // `AutoFindNextTarget` runs.
                                targetPos = m_triggerInfo.position;
                                MonoSingleInstanceDontDestroy<TriggerManager>.instance.AutoFindNextTarget();
                            }
                        }
                        break;
                    case Trigger_Type.Way_Guide:
                        {
                            if (!MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.ContainsKey(m_triggerInfo.id))
                            {
                                // A guide only spawns its object and reports no chain; entering it
                                // just removes it.
                                var trigger = Util.Helper.CreateGameObject<Trigger>();
                                trigger.name = "TriggerEvent_WayGuide_" + m_triggerInfo.id;
                                trigger.InitInfo(m_triggerInfo);
                                MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Add(m_triggerInfo.id, trigger);
                            }
                        }
                        break;
                    case Trigger_Type.Talk:
                        {
                            // The character goes idle first in every case. With fewer than two
                            // values nothing else happens and the chain is not reported.
                            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
                            if (m_eventParam.Count >= 2)
                            {
                                BaseManager<MainCharacterAIHelper>.Instance.SetAutoFight(false);
                                // Values are NPC config id then talk id, and `ShowNpcTalk`
                                // receives the talk value first. Auto-fight stays off until the
                                // dialogue's callback turns it back on and reports the chain.
                                SingleInstance<GameGlobalData>.instance.ShowNpcTalk(m_eventParam[1], m_eventParam[0], ()=>
                                {
                                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
                                    BaseManager<MainCharacterAIHelper>.Instance.SetAutoFight(true);
                                    ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);

                                    // A third value of 1 asks the server to set that NPC to state
                                    // 2. If the NPC is not found, nothing is sent.
                                    if (m_eventParam.Count == 3 && m_eventParam[2] == 1)
                                    {
                                        NPC npc = BaseManager<CharacterManager>.instance.GetNPCByConfigID(m_eventParam[0]);
                                        if(npc != null)
                                        {
                                            ReqMapInstanceChangePersonState(2, npc.mInfoBase.ID);
                                        }
                                    }
                                });
                            }
                        }
                        break;
                    case Trigger_Type.Gear:
                        {
                            // The panel receives the whole info, and this case reports no chain
                            // itself.
                            UIFrameWork.UIManager.Instance.ShowUI("ui_gear_progross_panel", m_triggerInfo);
                        }
                        break;
                    case Trigger_Type.Effect:
                        {
                            string effectname = string.Empty;
                            float totaltime = 0f;
                            // `param` is either "name" or "name,seconds"; for example, "fx,3"
                            // shows fx for 3 seconds. Any other count leaves an empty name and 0
                            // seconds, and `float.Parse` throws on a non-numeric second part.
                            string[] param = m_triggerInfo.param.Split(',');
                            if (param.Length == 1)
                            {
                                effectname = param[0];
                            }
                            else if (param.Length == 2)
                            {
                                effectname = param[0];
                                totaltime = float.Parse(param[1]);
                            }
                            StartCoroutine(WaitInitEffect(delaySecond, effectname, totaltime, m_triggerInfo));
                        }
                        break;

                    case Trigger_Type.Show_Collect:
                        {
                            foreach (var item in m_eventParam)
                            {
                                // Each collectable id gets a type 4 refresh, and the chain is
                                // reported once per id.
                                MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqMapInstanceRefresh(4, id, item);
                                ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                                Debug.Log("通知服务器显示采集物 ID：" + item);
                            }
                        }
                        break;

                }
                // This event fires for every known id right after its case runs, including types
                // with no case, and before any delayed work has finished.
                SingleInstance<GameEventManager>.instance.OnEvent<TriggerEventInfo>(GameEventEnum.Update_MapinstanceEvent, m_triggerInfo);
            }
        }

        /// <summary>
        /// 刷怪通知请求间隔
        /// </summary>
        /// <returns></returns>
        public IEnumerator WaitForReqMonsterRefresh(List<int> m_eventParam, int id, TriggerEventInfo m_triggerInfo)
        {
            // For example, ids [7, 8, 9] send refreshes at 0, 2 and 4 seconds and report the chain
            // three times. A 2-second wait also follows the last id.
            foreach (var item in m_eventParam)
            {
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqMapInstanceRefresh(2, id, item);
                ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                Debug.Log("通知服务器显示怪物ID：" + item);
                yield return new WaitForSeconds(2f);
            }
        }

        public IEnumerator WaitInitEffect(float delay, string effectName, float time, TriggerEventInfo m_triggerInfo)
        {
            // `delay` is the definition's delay in seconds, so the effect loads only after it.
            yield return new WaitForSeconds(delay);
            SingleInstance<Util.Resources.ResourceManager>.instance.LoadGameObject(effectName, (GameObject go) =>
            {
                // 播放机关开启音效
                AudioHelper.PlaySFXOneShot(AudioOneShotEvent.机关开启);

                // The effect is placed at the definition's position with unit scale and no
                // rotation.
                GameObject effect = GameObject.Instantiate(go);
                Util.Helper.AddChild(null, effect.transform);               
                effect.transform.localPosition = m_triggerInfo.position;
                effect.transform.localScale = Vector3.one;
                effect.transform.localRotation = Quaternion.identity;
                // With a positive time, the chain is reported when the effect is destroyed after
                // that many seconds. Otherwise the chain is reported at once and the effect stays
                // in the scene.
                if (time > 0)
                {
                    Util.Helper.AddDelayAction(time, () =>
                    {                        
                        ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                        GameObject.Destroy(effect);
                    });
                }
                else
                {
                    ReqAllMapInstanceServerEvent(m_triggerInfo.triggerid);
                }
            }, true);
        }

        /// <summary>
        /// 客户端和服务器通知事件同步
        /// </summary>
        /// <param name="triggers"></param>
        public void ReqAllMapInstanceServerEvent(string triggers)
        {
            // This only reports to the server; the chained ids are not run locally through
            // `OnTrigger` here.
            if (!string.IsNullOrEmpty(triggers))
            {
                List<int> triggerIDs = GetEventTriggerIDs(triggers);
                foreach (var item in triggerIDs)
                {
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqMapInstanceEvent(item);
                    // This lookup is only for logging, but it can load the map config when
                    // `triggerInfoDic` is empty.
                    TriggerEventInfo info = GetTriggerEventInfo(item);
                    if (info != null)
                        Debug.Log("客户端向服务器请求同步类型：" + GetEventName(info.type) + ", 事件ID：" + item);
                    else
                        Debug.Log("不能找到事件ID：" + item);
                }
            }
        }

        public string GetEventName(int type)
        {
            string name = string.Empty;
            // Type numbers 0 to 9 map to display names used in logs; any other value gives an
            // empty string.
            switch (type)
            {
                case 0:
                    name = "空事件";
                    break;
                case 1:
                    name = "光墙";
                    break;
                case 2:
                    name = "刷怪";
                    break;
                case 3:
                    name = "刷npc";
                    break;
                case 4:
                    name = "区域";
                    break;
                case 5:
                    name = "Cg触发";
                    break;
                case 6:
                    name = "对话";
                    break;
                case 7:
                    name = "机关";
                    break;
                case 8:
                    name = "引导提示";
                    break;
                case 9:
                    name = "特效显示";
                    break;
                default:
                    break;
            }
            return name;
        }

        public void ShowNextWayGuide()
        {
        }

        public void StopNextWayGuide()
        {
        }

        public void AutoFindNextTarget()
        {
            // During reconnection the character is set idle and no auto movement starts.
            if (SingleInstance<GameGlobalData>.instance.m_reconnection)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
                return;
            }
            //玩家主动发起挂机状态（正常状态，战斗状态，游走状态）才能被触发开启行动
            if (!AI.MainCharacterAIHelper.isAutoRunning && !Util.BaseManager<TeamInfoManager>.Instance.GetFollowingState())
                return;

            //手动停止挂机状态，禁止任何状态自动行动
            if (!autoFindNext)
                return;

            //如果当前存在怪物没有杀光，则转移至清理怪物状态
            if (BaseManager<CharacterManager>.instance.CheckHaveMonster())
            {
                // Remaining monsters take priority over walking to the target.
                BaseManager<MainCharacterAIHelper>.instance.AutoMapInstanceFight(1000, 0);
            }
            else if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() == CharacterStateType.IDLE_STATE ||
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() == CharacterStateType.FIGHTIDLE_STATE)
            {
                //角色的实际距离 大于当前门 3m才会使用这扇门
                float distance = Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position, targetPos);
                // The character moves only when it is more than 3 units away and `targetPos` lies
                // on the nav mesh within 3. For example, 10 units away walks there, while 2 units
                // away just goes idle. In states other than idle and fight-idle, nothing happens.
                if (distance > 3 && NavPathControl.IsOnNavMesh(targetPos,3f))
                {
                    BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(targetPos, 1.0f, () =>
                    {
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
                    });
                }
                else
                {
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
                }
            }
        }

        public void SetAutoFindNextTarget(bool bFind)
        {
            // This is the only switch for the `autoFindNext` gate checked in `AutoFindNextTarget`.
            autoFindNext = bFind;
        }

        public void DeleteAllLightWall()
        {
            // Light-wall objects held in the table are destroyed first, and then every scene
            // object tagged "LightWall" is destroyed.
            foreach (var item in triggerObjDic)
            {
                if(item.Value.m_type == Trigger_Type.Light_Wall)
                {
                    if(item.Value != null)
                        item.Value.Delete();
                }
            }
            GameObject[] lights = GameObject.FindGameObjectsWithTag("LightWall");
            foreach (var item in lights)
            {
                GameObject.Destroy(item);
            }
        }

        public void Clear()
        {
            // All four tables are emptied here, including the NPC table that the config reload
            // keeps.
            triggerInfoDic.Clear();
            triggerObjDic.Clear();
            triggerMonsterDic.Clear();
            triggerNpcDic.Clear();
            targetPos = Vector3.zero;

            curEventID = 0;
            // This also resets `MapInstanceData`'s event ids, which `GetTriggerEventInfo` checks
            // before spawning light walls.
            Util.BaseManager<MapInstanceData>.instance.eventid = 0;
            Util.BaseManager<MapInstanceData>.instance.eventids.Clear();

            // This stops pending monster-refresh and effect coroutines started by this manager.
            StopAllCoroutines();
        }

    }
}
