/*
 * Drives map changes on the client. ChangeScene cancels any battle countdown and frees map-scoped
 * managers and characters. LoadScene then builds a new Scene, and its completion callback either
 * finishes setup and reports to the server through RequestLoadFinish, or releases the scene and
 * offers a retry. AfterSceneLoadOver is a separate step keyed by scene id: it re-reads the map
 * type, spawns missing portals and branches into ProcessCopyMap or ProcessFightMap for map-type UI
 * and state. The transfer requests read the current Scene and either open the transmit panel or
 * send delivery messages straight to the server.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Util.SingleInstance;
using Util;
using Util.Network;

namespace Game
{
    class SceneManager : SingleInstance<SceneManager>
    {
        /// <summary>
        /// Raised elsewhere. ChangeScene's success path clears it and then runs
        /// OnFirstEnterMapForGamePlay, so first-entry setup happens once each time it is raised.
        /// </summary>
        public bool IsFirstEnterMap = false;
        /// <summary>
        /// Set to true on every RequestLoadFinish call; nothing in this class clears it.
        /// </summary>
        public bool tagServerEnterMapLoading = false;
        public bool IsLoading = false;
        /// <summary>
        /// True from the start of ChangeScene until its load callback succeeds. The failure branch
        /// leaves it set until a retried load completes.
        /// </summary>
        public bool isChangeScene = false;
        public bool isWuFeng = false;//是否是婚礼时装无风对方增加特效
        public bool isShowGuildBattleNotice = false;
        /// <summary>
        /// The active scene. LoadScene replaces it after releasing the old one, and it becomes null
        /// when a load fails.
        /// </summary>
        Scene m_scene = null;
        public Scene CurScene
        {
            get { return m_scene; }
            set { m_scene = value; }
        }
        public int CurSceneMapId
        {
            // Gives 0 when no scene exists, so callers can read it before the first load or after
            // a failed one.
            get { return m_scene == null ? 0 : m_scene.MapID; }
        }
        public bool isImperialExamination = false;
        /// <summary>
        /// When raised, the next ChangeScene sends ReqEnterBattleConfirm(2) and lowers it before
        /// anything is torn down.
        /// </summary>
        public bool isFlagCountDown = false;
        /// <summary>Scene size in world units, the same 300 that Scene.GetScenePos divides by.</summary>
        public static float s_sceneW = 300f, s_sceneH = 300f;
        /// <summary>
        /// Starts at the enum's default value. ChangeScene and AfterSceneLoadOver overwrite it from
        /// the destination MapDef.
        /// </summary>
        ProtoMessage.Map_Type m_type = new ProtoMessage.Map_Type();
        public ProtoMessage.Map_Type CurSceneType { get { return this.m_type; } }

        public string Revive
        {
            get
            {
                // Reads the revive setting from the current scene's MapDef, so it needs a loaded
                // scene.
                return m_scene.m_mapDef.m_revive;
            }
        }

        public Vector3 initPosition { set; get; }

        /// <summary>
        /// Guards a player-chosen transfer. If the target is the current map, or a battle is
        /// active, it posts a move tip and stops. Otherwise it opens the transmit panel with the
        /// map id unless that panel is already showing. No network message is sent here.
        /// </summary>
        public void RequestTransfertoMap(int mapId)
        {
            if(mapId == Util.SingleInstance.SingleInstance<SceneManager>.instance.CurScene.MapID)
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(902));
                return;
            }
            if (BattleManager.instance.IsEnterBattle)
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(60000589));
                return;
            }
            if (!UIFrameWork.UIManager.Instance.IsShowPanel("ui_transmit_panel"))
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_transmit_panel", mapId);
            }
        }

        public void RequestTransfertoInstanceMap(long instanceid)
        {
            // Opens the transmit panel with argument 1 unless it is already showing; no network
            // message is sent here.
            if (!UIFrameWork.UIManager.Instance.IsShowPanel("ui_transmit_panel"))
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_transmit_panel", 1);
            }
        }

        /// <summary>
        /// Sends a PlayerDeliveryReq for the map at once, without the same-map or battle checks
        /// that RequestTransfertoMap applies.
        /// </summary>
        public void RequestTransfertoMapImmediate(int mapId)
        {
            ProtoMessage.PlayerDeliveryReq req = new ProtoMessage.PlayerDeliveryReq();
            req.map_id = mapId;
            TCPConnection.instance.Send(req.msgID, req);
        }
        public void RequestTransfertoMapFast(int mapid,ProtoMessage.Vector3 pos, bool isUsedFlyBoot = false)
        {
            //坐标从服务器发过来有可能是没有对齐到格子中心的， 这里再特殊处理一次
            Vector3 targetPos = Helper.NetV3ToV3NoSample(pos);
            // Adds the unit vector along targetPos shifted by (0.5,0,0.5). For (-3,0,-3), the
            // shift gives (-2.5,0,-2.5), which normalizes to about (-0.707,0,-0.707), so the sent
            // point is about (-3.707,0,-3.707). For (10,0,0) it becomes about (11.0,0,0.048). When
            // the shifted vector is zero, Unity's normalized returns zero and the point is sent
            // unchanged.
            Vector3 unit = targetPos + (targetPos + new Vector3(0.5f, 0, 0.5f)).normalized;//解决坐标在负半轴时取整的问题
            ProtoMessage.TransmitMapPositionRequest req = new ProtoMessage.TransmitMapPositionRequest();
            req.position = Helper.V3ToNet3(unit);
            req.mapId = mapid;
            req.isFlyShoes = isUsedFlyBoot;
            TCPConnection.instance.Send(req.msgID, req);
            UnityEngine.Debug.Log(string.Format("发送传送瞬间移动请求{0},{1},{2}", req.position.x, req.position.y, req.position.z));
        }
        /// <summary>
        /// Starts a map change. Teardown happens here synchronously, and all setup for the new map
        /// runs in the LoadScene callback, which may be called again through the retry tip.
        /// </summary>
        public void ChangeScene(int sceneID, Action loadOver = null)
        {
            if(SingleInstance<SceneManager>.instance.isFlagCountDown)
            {
                // Cancels the pending battle countdown with the server before the map changes, and
                // lowers the flag so this is sent once.
                BattleManager.instance.ReqEnterBattleConfirm(2);//取消计时队列
                SingleInstance<SceneManager>.instance.isFlagCountDown = false;
            }
            isChangeScene = true;
            TeamInfoManager.Instance.IsUpdateTeam = true;
            // Resets to normal speed so a slowed or paused timeScale does not carry into loading
            // and the callbacks below.
            Time.timeScale = 1f;
            MapDef mapData = SingleInstance<MapDefManager>.instance.GetDataByID(sceneID);
            // The map type is taken from the MapDef before loading, so CurSceneType already
            // reflects the destination while the scene loads.
            ProtoMessage.Map_Type type = (ProtoMessage.Map_Type)mapData.m_type;
            m_type = type;
            UIFrameWork.UIManager.Instance.ShowUI("ui_wizard_panel");
            UIFrameWork.UIManager.Instance.ShowUI("ui_poptips");
            // Order here: the main character is put into Wait, map-scoped managers are freed, then
            // all characters are released. The old Scene itself is released later, inside
            // LoadScene.
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.Wait();
            ReleaseOnChangeMap();
            ClearOldSceneObject();
            // The callback receives whether the scene loaded. True runs setup and notifies the
            // server; false tears the scene down and offers a retry.
            LoadScene(sceneID, delegate (bool _b)
            {
                if (_b)
                {
                    // A fresh XmlConfigMap is loaded using the scene id as the file name. Trigger
                    // data is built only when bInitCopyData is still false after loading, and the
                    // flag is set afterwards.
                    XmlConfigMap xmlConfig = new XmlConfigMap();
                    xmlConfig.LoadFile(sceneID.ToString());
                    if (!xmlConfig.bInitCopyData)
                    {
                        TriggerEventXmlConfig triggerEventInfo = xmlConfig.Get<TriggerEventXmlConfig>();
                        if (triggerEventInfo != null)
                        {
                            // All three trigger tables are cleared before refilling, so entries
                            // from an earlier map or load do not remain.
                            MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerInfoDic.Clear();

                            MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerMonsterDic.Clear();
                            MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Clear();

                            foreach (var item in triggerEventInfo.m_data)
                            {
                                MonoSingleInstanceDontDestroy<TriggerManager>.instance.RecieveTriggerData(item.Value);
                                // Every trigger entry is registered with TriggerManager. Only
                                // light-wall entries whose id is absent from
                                // MapInstanceData.eventids also get a Trigger object, keyed by the
                                // config key in triggerObjDic.
                                if (item.Value.type == (int)Trigger_Type.Light_Wall && !BaseManager<MapInstanceData>.instance.eventids.Contains( item.Value.id))
                                {
                                    Trigger trigger = Helper.CreateGameObject<Trigger>();
                                    trigger.name = "TriggerEvent_LightWall_" + item.Key;
                                    trigger.InitInfo(item.Value);
                                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggerObjDic.Add(item.Key, trigger);
                                }
                            }
                        }
                        xmlConfig.bInitCopyData = true;
                    }

                    BaseManager<WorshipManager>.instance.AddWorshipArea(sceneID);

                    // On the arena map, the camera's local yaw is forced to 95 and the battle flag
                    // is raised. Every other map clears the flag, which RequestTransfertoMap
                    // checks before opening the transmit panel.
                    if (sceneID == BaseManager<ArenaManager>.instance.MapId)
                    {
                        Vector3 vector3 = MonoSingleInstanceNoCreate<CameraContrller>.instance.transform.localEulerAngles;
                        vector3.y = 95;
                        MonoSingleInstanceNoCreate<CameraContrller>.instance.transform.localEulerAngles = vector3;
                        BattleManager.instance.IsEnterBattle = true;
                    }
                    else
                    {
                        BattleManager.instance.IsEnterBattle = false;
                    }


                    UIFrameWork.UIManager.Instance.RecoverToDefault();
                    WizardInfoManager.instance.hasEnterGame = true;
                    WizardInfoManager.instance.CheckQueue();

                    // Loading progress is pushed to 0.96, 0.99 and 1 at fixed points of this
                    // setup, each time with the same language text.
                    SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 0.96f, Helper.GetLanguage(8));

                    CollectionManager _clm = MonoSingleInstanceDontDestroy<CollectionManager>.GetInstance();
                    // Gather points load only on Point_Map, using the type stored at the start of
                    // ChangeScene.
                    if (m_type == ProtoMessage.Map_Type.Point_Map)
                    {
                        BaseManager<CollectGatherManager>.Instance.LoadCollects(sceneID);
                    }

                    // Clears the main character's fight state on every successful load.
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FightState = false;
                    SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 0.99f, Helper.GetLanguage(8));
                    if (IsFirstEnterMap)
                    {
                        IsFirstEnterMap = false;
                        OnFirstEnterMapForGamePlay();
                    }
                    SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 1f, Helper.GetLanguage(8));
                    // isChangeScene is cleared before loadOver runs, so the callback sees the
                    // change as finished. After that, the server is told loading is done and
                    // MainCharacterMapEnter is raised.
                    isChangeScene = false;
                    if (loadOver != null) loadOver();
                    SingleInstance<SceneManager>.instance.RequestLoadFinish();
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainCharacterMapEnter);
                }
                else
                {
                    // On failure, the half-built scene is released and dropped, so CurSceneMapId
                    // reads 0 until a retry succeeds.
                    if (m_scene != null)
                    {
                        m_scene.Release();
                    }
                    m_scene = null;
                    SingleInstance<GameEventManager>.Instance.OnEvent<float, string>(GameEventEnum.LoadingUI_Progress, 1f, Helper.GetLanguage(8));
                    string scene_name = SingleInstance<SceneGroup>.instance.Get(sceneID);
                    // The confirm callback shows the loading panel if needed and calls ChangeScene
                    // again for the same id with a null loadOver, so the caller's original
                    // loadOver is not run by the retry. The cancel callback does nothing.
                    UI.UITipsPanel.DoSimple(Helper.GetLanguage(7), true,
                        (b) => {
                            if (!UIFrameWork.UIManager.Instance.IsShowPanel("ui_loading_panel"))
                            {
                                UIFrameWork.UIManager.Instance.ShowUI("ui_loading_panel");
                            }
                            this.ChangeScene(sceneID, null);
                        }, () => { }, false, Helper.GetLanguage(60000062), Helper.GetLanguage(60000080));
                    Debug.LogError("SceneLoader.LoadScene " + _b + " " + sceneID + " " + scene_name);
                }
            });
        }

        /// <summary>
        /// Run after ReleaseOnChangeMap and before the new scene loads, so no character from the
        /// old map survives into the next one.
        /// </summary>
        void ClearOldSceneObject()
        {//清除上个场景的角色
            BaseManager<CharacterManager>.instance.ReleaseAllCharacter();
        }
        /// <summary>
        /// The login-finished message goes out only while isFirstGame is set, and the flag is
        /// cleared first so it is sent once; loginType is 1 on a reconnection and 0 otherwise. The
        /// map-finished message is sent on every call.
        /// </summary>
        public void RequestLoadFinish()
        {
            if (ProtoNetWorkMessage.ProcesserGameGuide_NoviceGuideList.isFirstGame)
            {
                ProtoNetWorkMessage.ProcesserGameGuide_NoviceGuideList.isFirstGame = false;
                ProtoMessage.LoginLoadFinshRequest req = new ProtoMessage.LoginLoadFinshRequest();
                req.loginType = GameGlobalData.instance.m_reconnection ? 1 : 0;
                Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(ProtoMessage.MID.LoginLoadFinshReq, req);
            }
            tagServerEnterMapLoading = true;
            ProtoMessage.EnterMapLoadFinshRequest req1 = new ProtoMessage.EnterMapLoadFinshRequest();
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send((int)req1.msgID, req1);
            Debug.Log("客户端向服务器发送加载完毕消息");
        }
        /// <summary>
        /// Releases any current scene, builds a new one and starts Create with the callback. The
        /// scene's NPCs are then added to MapCollector, which ReleaseOnChangeMap clears on the next
        /// map change.
        /// </summary>
        public void LoadScene(int sceneID, Action<bool> _action)
        {
            if (m_scene != null)
            {
                m_scene.Release();
            }
            m_scene = new Scene();
            m_scene.Create(sceneID, _action);

            /// 加入NPC
            foreach (var item in m_scene.GetNpcs())
            {
                SingleInstance<MapCollector>.instance.AddNpc(item);
            }
        }

        public void ReleaseOnChangeMap()
        {
            // Frees the managers registered for NeedFreeOnChangeMap, then clears the map NPC list,
            // drop items, DuJie state and triggers.
            ManagerCollect.instance.Free(ManagerFreeType.NeedFreeOnChangeMap);
            SingleInstance<MapCollector>.instance.Clear();
            DropItemManager.Instance.dicDropItem.Clear();
            SingleInstance<DuJieManager>.instance.Free();
            MonoSingleInstanceDontDestroy<TriggerManager>.instance.Clear();
        }

        /// <summary>
        /// Finishes per-map setup for a scene id. It logs and returns early when the id has no
        /// MapDef, which leaves CurSceneType unchanged.
        /// </summary>
        public void AfterSceneLoadOver(int sceneID)
        {
            MapDef mapData = SingleInstance<MapDefManager>.instance.GetDataByID(sceneID);
            if (mapData == null)
            {
                Debug.Log("不存在地图ID：" + sceneID);
                return;
            }
            m_type = (ProtoMessage.Map_Type)mapData.m_type;

            XmlConfigMap xmlConfig = new XmlConfigMap();
            xmlConfig.LoadFile(sceneID.ToString());
            if (mapData.m_type == (int)ProtoMessage.Map_Type.Point_Map)
            {
                PortalXmlConfig portalInfo = xmlConfig.Get<PortalXmlConfig>();
                // Portal data is read only on Point_Map. A point map with no portal config gives
                // a null portalInfo and no portals.
                if (portalInfo != null)
                foreach (var item in portalInfo.m_data)
                {
                    string name = "Portal_" + item.Key;
                    // Portals are looked up at the root path "/Portal_<key>" and created only when
                    // missing, so running this again for the same map does not duplicate them.
                    GameObject portal = GameObject.Find("/" + name);
                    if (portal == null)
                    {
                        Portal pPortal = Helper.CreateGameObject<Portal>();
                        pPortal.InitPos(item.Value);
                        pPortal.name = name;
                    }
                }
            }
            UIFrameWork.UIManager.Instance.ShowUI("ui_main_panel");
            // Copy and fight maps get their own setup. Any other map hides the instance and
            // battlefield panels and turns auto-fight off.
            if(m_type == ProtoMessage.Map_Type.Copy_Map)
            {
                ProcessCopyMap();
            }
            else if(m_type == ProtoMessage.Map_Type.Fight_Map)
            {
                ProcessFightMap();
            }
            else
            {
                if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_mapInstance_info"))
                {
                    UIFrameWork.UIManager.Instance.HideUI("ui_mapInstance_info", false);
                }
                if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_mapInstanceWin_panel"))
                {
                    UIFrameWork.UIManager.Instance.HideUI("ui_mapInstanceWin_panel", false);
                }
                if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_battle_field_info"))
                {
                    UIFrameWork.UIManager.Instance.HideUI("ui_battle_field_info", false);
                }
                if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_battle_field_end_panel"))
                {
                    UIFrameWork.UIManager.Instance.HideUI("ui_battle_field_end_panel", false);
                }
                BaseManager<AI.MainCharacterAIHelper>.Instance.SetAutoFight(false);
            }

            // The character-creation, battlefield and arena-end panels are hidden whatever the map
            // type.
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_create_character_panel"))
            {
                UIFrameWork.UIManager.Instance.HideUI("ui_create_character_panel", false);
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_battlefield_panel"))
            {                
                UIFrameWork.UIManager.Instance.HideUI("ui_battlefield_panel", false);                
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_arena_end_panel"))
            {
                UIFrameWork.UIManager.Instance.HideUI("ui_arena_end_panel", false);
            }
            // While the character is flying, wings are set to None if the new map does not allow
            // flight.
            if (MainCharacterMountHelper.instance.CurrentFlyState != WingStatusEnum.None)
            {
                if (!MainCharacterMountHelper.instance.IsMapFlyAble(sceneID))
                {
                    MainCharacterMountHelper.instance.RequestWingsStatus(WingStatusEnum.None);
                }
            }
            // If the map disallows mounts, a dismount request is sent; it is deferred by 1 through
            // Helper.AddDelayAction when isWuFeng is set.
            if (!MainCharacterMountHelper.instance.IsMapMountAble(sceneID))
            {
                if (SingleInstance<SceneManager>.instance.isWuFeng)
                {
                    Helper.AddDelayAction(1, () =>
                    {
                        MainCharacterMountHelper.instance.RequestMountStatus(false);
                    });
                }
                else
                {
                    MainCharacterMountHelper.instance.RequestMountStatus(false);
                }
            }           
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl != null)
            {
                // A skill-driven movement still in progress is reset to None so it does not
                // continue on the new map.
                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl.GetState().KindOf(MoveStateEnum.SkillMove))
                {
                    MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl.ChangeState(MoveStateEnum.None);
                }
            }

            if (m_type == ProtoMessage.Map_Type.Point_Map)
            {
                
                // A pending XianMoJie VIP loop walks the character to the task NPC and requests
                // the CULTIVATION task on arrival. The flag is cleared at once so this fires once,
                // and TryToRequestCircleTask runs on every point map.
                if (BaseManager<TasksManager>.instance.isXianMoJieVipLoop)
                {
                    BaseManager<AI.MainCharacterAIHelper>.instance.FindNpc(GameDefine.XIANMOJIE_TASK_NPC_ID, 3, delegate ()
                    {
                        BaseManager<TasksManager>.instance.ReqAccpetActivityTask( ProtoMessage.Sub_Task_Type.CULTIVATION);
                    });
                    BaseManager<TasksManager>.instance.isXianMoJieVipLoop = false;
                }
                BaseManager<TasksManager>.instance.TryToRequestCircleTask();
            }
            // Robot control runs only on Copy_Map and is stopped on every other map type.
            if (m_type != ProtoMessage.Map_Type.Copy_Map)
            {
                BaseManager<RobotControlHelper>.instance.isRunning = false;
            }
            else
            {
                BaseManager<RobotControlHelper>.instance.isRunning = true;
            }
            // Without a guild, the character's guild name and icon are emptied and the HUD is
            // refreshed to show that.
            if (!BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.GuildName = string.Empty;
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.GuildIcon = string.Empty;
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.PlayHUD();
            }
            // 播放音乐
            if (mapData != null)
            {
                AudioHelper.PlayMusic(mapData.m_bgm);
            }
          
        }        

        /// <summary>
        /// Shows battlefield info and PvP tips, then branches on the battle type. A guild challenge
        /// fires three fixed triggers and either shows the countdown when the start time is
        /// positive, adding the replace panel for the UNIONBADGE post, or deletes all light walls.
        /// A single arena opens the duel panel with 1.
        /// </summary>
        void ProcessFightMap()
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_battle_field_info");
            UIFrameWork.UIManager.Instance.ShowUI("ui_pvp_poptips");
            if (BattleManager.instance.CurBattleType == BattleType.Guild_Chanllenge)
            {
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.SetAutoFindNextTarget(true);
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.OnTrigger(9001);
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.OnTrigger(9002);
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.OnTrigger(9003);
                ServerUnixTimeCounter BattleEndtime = BattleManager.instance.EndTime;
                int gstime = BattleManager.instance.StartTime.GetStartTime();
                UnityEngine.Debug.Log("帮会战已开启时间：" + gstime);
                if (gstime > 0)
                {
                    if (BaseManager<GuildInfoManager>.instance.GetSelfMemberInfo().member_post == ProtoMessage.GuildPost.UNIONBADGE)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_guildbattle_replace_panel");
                    }
                    UIFrameWork.UIManager.Instance.ShowUI("ui_guildbattle_countdown_panel", gstime);
                }
                else
                {
                    MonoSingleInstanceDontDestroy<TriggerManager>.instance.DeleteAllLightWall();
                }
            }
            else if (BattleManager.instance.CurBattleType == BattleType.Single_Arena)
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_duel_panel",1);//仙界擂台
            }
        }
        /// <summary>
        /// Sets up a copy map once MapInstanceData.m_curDef is known, then picks panels and
        /// countdowns by instance type.
        /// </summary>
        void ProcessCopyMap()
        {
            // Asks to follow the team only when the player is not already following, the instance
            // needs team confirmation and the player is in a team.
            if (!BaseManager<TeamInfoManager>.instance.GetFollowingState())
            {
                if (BaseManager<MapInstanceData>.instance.IsConfirmTeam())
                {
                    if (BaseManager<TeamInfoManager>.Instance.HasJoinedTeam())
                    {
                        BaseManager<TeamInfoManager>.Instance.SendFollowTargetREQ(true);
                    }
                }
            }
            // If the instance definition has not arrived, Helper.WaitForCondition re-runs this
            // method once m_curDef is non-null, or logs if it never arrives. Returning here means
            // the team-follow check above also runs again on that retry.
            if (BaseManager<MapInstanceData>.Instance.m_curDef == null)
            {
                Helper.WaitForCondition(WaitForConditionType.等待副本消息, () => { ProcessCopyMap();}, ()=> { UnityEngine.Debug.Log("地图为副本类型，但未收到副本信息");},delegate() { return BaseManager<MapInstanceData>.Instance.m_curDef != null; }, 2);
                return;
            }
            UIFrameWork.UIManager.Instance.ShowUI("ui_main_panel");
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_activity_panel"))
            {
                UIFrameWork.UIManager.Instance.HideUI("ui_activity_panel",false);
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_mapInstance_detail_panel"))
            {
                UIFrameWork.UIManager.Instance.HideUI("ui_mapInstance_detail_panel", false);
            }
            if (BaseManager<MapInstanceData>.Instance.m_curDef.m_type == 6)//公会BOSS
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_guild_boss_mini_panel");
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.QianKunLian || BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Sky_Tower || BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Gold)
            {
                // The countdown is the monster spawn delay minus 2: a delay of 5 shows 3, and a
                // delay of 2 or less shows no countdown.
                int gstime = BaseManager<MapInstanceData>.instance.GetMonsterBornDelayTime() - 2;// 怪物生成延迟后再倒计时关卡开始
                if (gstime > 0)
                {
                    UIFrameWork.UIManager.Instance.ShowUI("ui_guildbattle_countdown_panel", gstime);
                }
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.JuLing)//九砺
            {
                // The qiyu panel opens only when the first JULING sub-task still has reward times
                // left.
                List<Task> juling = BaseManager<TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.JULING);
                if (juling != null && juling.Count > 0)
                {
                    if (juling[0].RewardTimes > 0)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_qiyu_panel");
                    }
                }
                // index is captured by the delayed action and numbers monsters 1, 2, 3 in
                // iteration order. That action runs after the spawn delay plus 2 and logs, for
                // each monster, whether IsOnNavMesh accepts its position within 3.0.
                int index = 0;
                Helper.AddDelayAction(BaseManager<MapInstanceData>.instance.GetMonsterBornDelayTime() + 2, () =>
                {             
                    foreach (var monster in BaseManager<CharacterManager>.instance.GetMonsters())
                    {
                        index++;
                        if (NavPathControl.IsOnNavMesh(monster.Value.transform.position, 3.0f))
                        {
                            Util.DebugTools.DebugHelper.Log(Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneMapId + "副本id：" + BaseManager<MapInstanceData>.instance.m_curDef.m_id + monster.Value.m_info.Name + "位置：" + string.Format("{0},{1},{2}", monster.Value.m_transform.position.x, monster.Value.m_transform.position.y, monster.Value.m_transform.position.z) + "  ID:" + monster.Value.m_info.ID + "---->" + index + "  在寻路层", Util.DebugTools.DebugTypeEnum.Base);
                        }
                        else
                        {
                            Util.DebugTools.DebugHelper.Log(Util.SingleInstance.SingleInstance<SceneManager>.instance.CurSceneMapId + "副本id：" + BaseManager<MapInstanceData>.instance.m_curDef.m_id + monster.Value.m_info.Name + "位置：" + string.Format("{0},{1},{2}", monster.Value.m_transform.position.x, monster.Value.m_transform.position.y, monster.Value.m_transform.position.z) + "  ID:" + monster.Value.m_info.ID + "---->" + index + "  不在寻路层", Util.DebugTools.DebugTypeEnum.Base);
                        }
                    }
                });
            }
            else if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.DuJie)
            {
                // DuJie instances initialise DuJieManager with the instance id and show a fixed
                // countdown of 5.
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.SetAutoFindNextTarget(false);
                SingleInstance<DuJieManager>.instance.Init(BaseManager<MapInstanceData>.Instance.m_curDef.m_id);
                UIFrameWork.UIManager.Instance.ShowUI("ui_guildbattle_countdown_panel", 5);
            }
            UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_info");
            // Auto-fight is switched on after a delay of 1 rather than immediately.
            Helper.AddDelayAction(1, () =>
            {
                BaseManager<AI.MainCharacterAIHelper>.instance.SetAutoFight(true);
            });
            MonoSingleInstanceDontDestroy<TriggerManager>.instance.SetAutoFindNextTarget(true);
            if (BaseManager<MapInstanceData>.Instance.m_curDef.m_type == 12 || BaseManager<MapInstanceData>.Instance.m_curDef.m_type == 4 || BaseManager<MapInstanceData>.Instance.m_curDef.m_type == 16 || BaseManager<MapInstanceData>.Instance.m_curDef.m_type == 17)
            {
                // 虚灵秘境+古教之塔+巨灵试炼
            }
            else
            {
                // Other instance types clear the triggered-id list and request their starting
                // event: MapInstanceData.eventid when it is positive, otherwise TriggerManager's
                // first event id.
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.triggeredIdList.Clear();
                int instance_eventid = BaseManager<MapInstanceData>.instance.eventid > 0 ? BaseManager<MapInstanceData>.instance.eventid : MonoSingleInstanceDontDestroy<TriggerManager>.instance.GetFirstEventID();
                MonoSingleInstanceDontDestroy<TriggerManager>.instance.ReqMapInstanceEvent(instance_eventid);
            }
            // Reset to 0 on every copy-map setup that gets past the m_curDef wait.
            BaseManager<DropItemManager>.Instance.IsRewardingForFB = 0;
        }

    


        /// <summary>
        /// Called only from ChangeScene's success path while IsFirstEnterMap is raised. It
        /// initialises red points, settings and the skill fight settings.
        /// </summary>
        void OnFirstEnterMapForGamePlay()
        {//初次进入场景需要做的事情
            RedPointLocalInit.GetInstance();
            BaseManager<SettingManager>.instance.InitSetting();
            BaseManager<MainCharacterSkillManager>.instance.LoadFightSetting();
            Debug.Log("<color=#007f00>初次进入场景</color>");
        }
    }
}
