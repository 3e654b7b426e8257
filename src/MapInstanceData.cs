/*
 * Client-side state and request hub for instance dungeons, kept as a single manager instance.
 * Server responses come in through the SetInfo overloads and the other setters, which fill the
 * per-dungeon record dictionary, the current dungeon config (m_curDef), the time counters and the
 * reward lists; the query methods then read these together with the config managers. Entering a
 * dungeon runs ReqEnterMapInstance, then CheckPetMapInstance and a team check, then Entry, which
 * recruits mercenaries and calls ReqEnterMapInstanceImmediaty; that last step waits while the
 * server is still loading a map. A finish message is cached, and its win panel is held back
 * through OnMapOverEvent while drop rewards are still showing. The class also keeps LianXianLu
 * reward and red-dot state in step across three response objects, and runs a one-second countdown
 * for the JuLing pill timer.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.DebugTools;
using AI;
using DG.Tweening;
using Game;
using UI;
using Util.Network;

public class MapInstanceData : BaseManager<MapInstanceData>
{
    /// <summary>
    /// Cleared and refilled from each finish message's rewardRecords in GetMapCopyFinishMessage, so
    /// it holds only the latest dungeon's rewards.
    /// </summary>
    private List<RewardRecord> m_rewardList = new List<RewardRecord>();

    /// <summary>
    /// The end-time counter, set from MapInstanceInfo.endTime in SetInfo and exposed as EndTime.
    /// </summary>
    private ServerUnixTimeCounter m_timeCounter = new ServerUnixTimeCounter();
    /// <summary>
    /// The entry countdown, started from MapInstanceInfo.startTime in SetInfo and exposed as
    /// EnterTime.
    /// </summary>
    private ServerUnixTimeCounter m_enterCounter = new ServerUnixTimeCounter();
    public string m_enterEndTime = string.Empty;
    /// <summary>
    /// Keyed by dungeon config id. It is rebuilt wholesale by SetInfo(List&lt;InstanceRecord&gt;),
    /// and SetInfo(MapInstanceInfo) updates an existing entry but never adds one.
    /// </summary>
    public Dictionary<int, MapInstanceRecord> mapInstanceRecordDic = new Dictionary<int,MapInstanceRecord>();
    public List<int> eventids = new List<int>();
    /// <summary>
    /// A per-dungeon progress record. The bulk record load copies every field except state, so
    /// state stays 0 until a MapInstanceInfo for that dungeon arrives.
    /// </summary>
    public class MapInstanceRecord
    {
        public int configId; //副本id
        public int count; //剩余次数
        public int layer; //已完成最高层数
        public int star; //最高结算星数
        public int state; //0重置1进行中2胜利3失败
        public int extraCount;//额外次数
        public bool unlock = false;//是否解锁了难度
        public List<LayerInfo> layerInfo = new List<LayerInfo>();
    }
    /// <summary>
    /// The config of the dungeon being entered or played. MutilPlayerEnterMapReadyCheck and
    /// SetInfo(MapInstanceInfo) replace it, and most current-dungeon queries return a default when
    /// it is null.
    /// </summary>
    public MapinstanceDef m_curDef;
    public MapInstanceMapArea m_mapArea;

    /// <summary>
    /// Holds MapOver when the win panel has to wait for reward drops to finish; this class only
    /// assigns it and never invokes it.
    /// </summary>
    public System.Action OnMapOverEvent;
    
    //缓存的副本完成胜利消息
    ProtoMessage.MapInstanceFinishResponse cacheMsg;

    public ProtoMessage.JuLingPillTimeResponse GetJuLingPillTimeResponse()
    {
        return juLingPillTimeResponse;
    }

    /// <summary>
    /// The server's pill-timer response. CountDownJuling lowers its endTime in place, so
    /// GetJulingTime reads the live remaining value.
    /// </summary>
    private ProtoMessage.JuLingPillTimeResponse juLingPillTimeResponse;
    /// <summary>
    /// The running countdown, hosted on EffectQueuePlay. It is kept so a new response can stop the
    /// old countdown before starting another.
    /// </summary>
    private Coroutine julingCoroutine;
    /// <summary>
    /// Replaces the stored response and stops any running countdown first, so two countdowns never
    /// lower the same counter. A new countdown starts only when the response is non-null and
    /// endTime is above 0.
    /// </summary>
    public void SetJuLingPillTimeResponse(ProtoMessage.JuLingPillTimeResponse response)
    {
        juLingPillTimeResponse = response;
        if (julingCoroutine != null)
        {
            EffectQueuePlay.Instance.StopCoroutine(julingCoroutine);
        }

        if (response != null && response.endTime > 0)
        {
            julingCoroutine =  EffectQueuePlay.Instance.StartCoroutine(CountDownJuling());
        }
    }

    /// <summary>
    /// Lowers endTime by 1 before each real-time wait, so time scale does not affect it. Example:
    /// with endTime 3 the value reads 2 at once, 1 after one second and 0 after two; the loop exits
    /// after the third wait and clears julingCoroutine.
    /// </summary>
    IEnumerator CountDownJuling()
    {
        while (juLingPillTimeResponse != null && juLingPillTimeResponse.endTime > 0)
        {
            juLingPillTimeResponse.endTime -= 1;
            yield return new WaitForSecondsRealtime(1);
        }
        julingCoroutine = null;
    }

    /// <summary>
    /// Returns the remaining time as lowered by the countdown, or 0 when no response is stored.
    /// </summary>
    public long GetJulingTime()
    {
        if (juLingPillTimeResponse != null)
        {
            return juLingPillTimeResponse.endTime;
        }

        return 0;
    }

    public SilverInstanceLayerResponse silverInstanceLayerMsg;

    public int maxPlayers;
    public int progress;
    public int layer;
    public int leftTime;
    public int eventid;
    public int curLianDifficulty;
    public LianXianLuDetailInfoResponse lianXianLuDetailInfo;
    public int allRewardStatus;
    public long totalSilver;
    public MapInstanceNavigationResponse mapInstanceNavigationData;

    /// <summary>
    /// Returns the counter instance itself, so later SetInfo calls show through to anyone holding
    /// it.
    /// </summary>
    public ServerUnixTimeCounter EndTime
    {
        get {
            return m_timeCounter;
        }
    }

    public ServerUnixTimeCounter EnterTime
    {
        get
        {
            return m_enterCounter;
        }   
    }

    /// <summary>
    /// The same list instance every time; its contents change whenever a finish message arrives.
    /// </summary>
    public List<ProtoMessage.RewardRecord> RewardList
    {
        get {
            return m_rewardList;
        }
        
    }

    /// <summary>
    /// 获得副本挑战次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetCount(int id)
    {
        // Returns 0 for a dungeon with no record, so an unknown id looks like one with no attempts
        // left.
        if (mapInstanceRecordDic.ContainsKey(id))
        {
            return mapInstanceRecordDic[id].count;
        }
        return 0;
    }
    /// <summary>
    /// 获得副本额外挑战次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetExtraCount(int id)
    {
        if (mapInstanceRecordDic.ContainsKey(id))
        {
            return mapInstanceRecordDic[id].extraCount;
        }
        return 0;
    }

    public int DifficultyID;

    /// <summary>
    /// 当前副本已完成的最高层数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetCurLayer(int id)
    {
        if (mapInstanceRecordDic.ContainsKey(id))
        {
            return mapInstanceRecordDic[id].layer;  
        }
        return 1;
    }

    /// <summary>
    /// 每层星级
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<ProtoMessage.LayerInfo> GetLayerInfo(int id)
    {
        // Returns the record's own list, not a copy, or null when the dungeon has no record.
        if (mapInstanceRecordDic.ContainsKey(id))
        {
            return mapInstanceRecordDic[id].layerInfo;
        }
        return null;
    }

    public int GetMapinstanceId()
    {
        if (m_curDef != null)
        {
            return m_curDef.m_id;
        }

        return 0;
    }

    /// <summary>
    /// 取得副本结算UI展示的延迟毫秒（速通）
    /// </summary>
    /// <returns></returns>
    public int GetResultShowTime()
    {
        // Integer division truncates the configured milliseconds to whole seconds, e.g. 2500 gives
        // 2; returns 0 when there is no current config.
        if (m_curDef != null)
        {
            return m_curDef.m_result_show_time/1000;
        }

        return 0;
    }
    /// <summary>
    /// 获得怪物的出生延时时间  是毫秒 转秒
    /// </summary>
    /// <returns></returns>
    public int GetMonsterBornDelayTime()
    {
        if (m_curDef != null)
        {
            // Example of the same truncation: a delay of 999 ms gives 0 seconds.
            return m_curDef.m_born_monster_delay / 1000;
        }

        return 0;
    }


    /// <summary>
    /// Returns None unless the current scene is a Copy_Map and a config is set; otherwise m_type is
    /// cast straight to the enum.
    /// </summary>
    public MapInstanceType CurMapinstanceType
    {
        get
        {
            MapInstanceType type = MapInstanceType.None;
            if (SceneManager.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
            {
                if (m_curDef == null)
                {
                    type = MapInstanceType.None;
                }
                else
                {
                    type = (MapInstanceType)m_curDef.m_type;
                }

            }
            else
            {
                type = MapInstanceType.None;
            }
            return type ;
        }
    }

    public bool IsConfirmTeam()
    {
        if (m_curDef != null)
        {
            // True when the config's m_team_confirm is 0, false for any other value or when there
            // is no current config.
            return m_curDef.m_team_confirm == 0 ? true:false;
        }
        return false;
    }
    
    /// <summary>
    /// True only inside a Copy_Map scene whose current config allows more than one player.
    /// </summary>
    public bool IsMultiMapinstance()
    {
        if (SceneManager.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map && BaseManager<MapInstanceData>.instance.m_curDef != null)
        {
            if (BaseManager<MapInstanceData>.instance.m_curDef.m_max_players > 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// progress, layer and leftTime are stored before the null-config check, so they update even
    /// when the model id has no config. The matching record, if there is one, also takes layer,
    /// count and state, and the team-ready panel is closed because the player is now in the
    /// dungeon.
    /// </summary>
    public void SetInfo(MapInstanceInfo info)
    {
        m_curDef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(info.modelID);
        m_timeCounter.SetEndTime(info.endTime);
        m_enterCounter.SetStartTime(info.startTime); //入场倒计时   
        
        progress = info.progress;
        layer = info.layer;
        leftTime = info.leaveTime;

        if (m_curDef == null)
        {
            Debug.Log("找不到副本配置：" + info.modelID);
            return;
        }

        if (mapInstanceRecordDic.ContainsKey(m_curDef.m_id))
        {
            mapInstanceRecordDic[m_curDef.m_id].layer = info.layer;
            mapInstanceRecordDic[m_curDef.m_id].count = info.count;
            mapInstanceRecordDic[m_curDef.m_id].state = info.state;
        }
        if(UIManager.Instance.IsShowPanel("ui_teamReady_panel"))
            UIManager.Instance.HideUI("ui_teamReady_panel", false);

        Debug.Log( string.Format("收到副本信息layer：{0}leavetime：{1}",info.layer,info.leaveTime));
    }
    /// <summary>
    /// A cancelled multi-player entry only closes the team-ready panel opened by
    /// MutilPlayerEnterMapReadyCheck.
    /// </summary>
    public void SetInfo(EnterMapInstanceCancelResponse msg)
    {
        UIManager.Instance.HideUI("ui_teamReady_panel", false);
        
    }
    public void SetInfo(SilverInstanceLayerResponse msg)
    {
        silverInstanceLayerMsg = msg;
    }
    /// <summary>
    /// Clears the dictionary before rebuilding it, so dungeons missing from Records lose their
    /// records. When a configId appears twice, the first record is kept. layerInfo is assigned by
    /// reference, so the record shares that list with the message.
    /// </summary>
    public void SetInfo(List<InstanceRecord> Records)
    {
        mapInstanceRecordDic.Clear();
        foreach (InstanceRecord r in Records)
        {
            MapInstanceRecord record = new MapInstanceRecord();
            record.configId = r.configId;
            record.count = r.count;
            record.layer = r.layer;
            record.star = r.star;
            record.layerInfo = r.layerInfo; 
            record.extraCount = r.extraCount;
            record.unlock = r.unLock;
            if (!mapInstanceRecordDic.ContainsKey(r.configId))
            {
                mapInstanceRecordDic.Add(r.configId, record);
            }
            
        }
    }
    
    /// <summary>
    /// 接收StreamLine副本完成/副本失败
    /// 因为副本有不同玩法（有些任务副本是没有任务结算界面，而是UIXXXX/副本失败界面是挑战界面）
    /// 请根据副本配置类型控制 预防不同玩法设置慢时间节点，
    /// eg：有按钮点击吃tips 退出副本（而没有的则是Mapinstance_quit_confirm界面挑战或者离开）
    /// 1、检查是否有缓存的推送（有，那么先弹窗）
    /// 2、检查当前是否正在收取奖励（有，那么缓存结算推送，等奖励弹窗结束后弹窗，没有直接弹窗）
    /// </summary>
    /// <param name="msg"></param>
    public void GetMapCopyFinishMessage(MapInstanceFinishResponse msg)
    {
        // Cached before any early return, so MapOver or a later caller always shows the latest
        // finish message.
        cacheMsg = msg;

        MapinstanceDef def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(msg.modelID);
        int type = 0;
        if (def != null)
        {
            type = def.m_type;
        }

        m_rewardList.Clear();
        if (msg.rewardRecords != null)
            m_rewardList.AddRange(msg.rewardRecords);

        // Auto-targeting, auto-fight and AI are stopped and the character is set idle before
        // anything else, so nothing keeps acting once the dungeon is over.
        SingleInstance<TriggerManager>.instance.SetAutoFindNextTarget(false);
        Game.MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
        MainCharacterAIHelper.Instance.SetAutoFight(false);
        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
        UIManager.Instance.HideUI("ui_mapInstance_info", false);

        //type=3限时活动 type=13组队同心塔  2单人天赋副本 6金币副本
        if (type == 13 || type == 3 || type == 2 || type == 6 || type == 15 || type == 17 || type == 18)
        {
            return;
        }

        // While dungeon rewards are still being shown, the panel is deferred by storing MapOver in
        // OnMapOverEvent; otherwise it is shown at once.
        if (BaseManager<DropItemManager>.Instance.IsRewardingForFB > 0)
        {
            OnMapOverEvent = MapOver;
            return;
        }

        MapOver();

    }

    
    private void MapOver()
    {
        // Passes cacheMsg, which is the most recent finish message received.
        UIManager.Instance.ShowUI("ui_mapInstanceWin_panel", cacheMsg);

    }
    
    /// <summary>
    /// 是否是单人副本(排除则是多人）
    /// </summary>
    /// <returns></returns>
    public bool IsInSingleCopyMap()
    {
        Scene scene = SceneManager.instance.CurScene;
        bool res = false;
        if (m_curDef == null)
        {
            return false;
        }
            
        if (SceneManager.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
        {
            res = m_curDef.m_max_players > 1 ? false : true;
        }
        else
        {
            res = false;
        }
        return res;
    }
    

    /// <summary>
    /// name gets the config's m_name, or an empty string for an unknown id. The result is true when
    /// m_quit_team is above 0.
    /// </summary>
    public bool IsQuitTeam(int id,out string name)
    {
        MapinstanceDef def=SingleInstance<MapinstanceDefManager>.instance.GetDataByID(id);
        if (def == null)
        {
            name = string.Empty;
            return false;
        }
        name = def.m_name;
        return def.m_quit_team > 0 ? true : false;
    }


    /// <summary>
    /// 是否是速通模式
    /// </summary>
    /// <returns></returns>
    public bool IsFast()
    {
        // Only an m_is_fast value of exactly 1 counts, and only inside a Copy_Map scene with a
        // config set.
        if (SceneManager.instance.CurSceneType == ProtoMessage.Map_Type.Copy_Map)
        {
            if (m_curDef == null)
            {
                return false;
            }
            return m_curDef.m_is_fast == 1 ? true : false;
        }
        else
        {
            return false;
        }
    }

    public bool IsASingleCopyMap(int copyMapId)
    {
        MapinstanceDef def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(copyMapId);
        // An unknown id is treated as not single-player, so it takes the multi-player path in
        // Entry.
        if (def == null || def.m_max_players > 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 出现准备进入副本界面
    /// </summary>
    public void MutilPlayerEnterMapReadyCheck(EnterMapInstanceConfirmResponse msg)
    {
        // m_curDef is set from the confirm message before the ready panel opens. The event then
        // passes the same message to any listeners.
        m_curDef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(msg.modelID);
        UIManager.Instance.ShowUI("ui_teamReady_panel");
        SingleInstance<GameEventManager>.instance.OnEvent<EnterMapInstanceConfirmResponse>(GameEventEnum.MutilPlayerEnterMapMessage, msg);
    }

    /// <summary>
    /// 请求副本记录
    /// </summary>
    public void ReqMapInstanceRecords()
    {
        var msg = new ProtoMessage.MapInstanceRecordsRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求进入副本
    /// </summary>
    /// <param name="id"></param>
    public void ReqEnterMapInstance(int id)
    {
        // CheckPetMapInstance returns false both for an unknown id and after opening the pet
        // lineup panel, so in either case no entry request is sent here.
        if (CheckPetMapInstance(id))
        {
            string mapName = string.Empty;
            // When the player is in a team and the dungeon requires leaving it, the dialog's
            // confirm callback only quits the team, returns without entering, and the player has
            // to request entry again.
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam() && IsQuitTeam(id,out mapName))
            {
                string str = "{0}为单人副本，请退队后进入";
                UITipsPanel.DoSimple(string.Format(str, mapName), true, status =>
                {
                    BaseManager<TeamInfoManager>.Instance.RequestQuitTeamImmediaty();
                });
                return;
            }
            Entry(id);
        }
    }
    
    public void Entry(int id)
    {
        var def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(id);
        // All entry logic runs inside the RecruitMercenary callback, so nothing is sent until that
        // call invokes it.
        BaseManager<TeamInfoManager>.Instance.RecruitMercenary(def, () =>
        {
            if (IsASingleCopyMap(id))
            {
                if (!BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
                {
                    ReqEnterMapInstanceImmediaty(0, id);
                }
                else if (BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().relationObjects.Count == 1)
                {
                    BaseManager<TeamInfoManager>.Instance.RequestQuitTeamImmediaty();
                    ReqEnterMapInstanceImmediaty(0, id);
                }
                else
                {
                    var str = "进入副本将离开队伍";
                    // A larger team gets a confirmation dialog; confirming quits the team and
                    // enters, and the empty second callback does nothing.
                    UITipsPanel.DoSimple(str, true, status =>
                    {
                        BaseManager<TeamInfoManager>.Instance.RequestQuitTeamImmediaty();
                        ReqEnterMapInstanceImmediaty(0, id);
                    }, () => { });
                }
            }
            else
            {
                // Multi-player dungeons send fightType 2 when the player is in a team and 1 when
                // solo.
                var fightType = BaseManager<TeamInfoManager>.instance.HasJoinedTeam() ? 2 : 1;
                ReqEnterMapInstanceImmediaty(0, id, 0, fightType);
            }
        });
    }


    bool CheckPetMapInstance(int configID)
    {
        MapinstanceDef mapDef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(configID);
        // PetAPI.mapDef is set before the null check, so it becomes null for an unknown id.
        BaseManager<PetAPI>.Instance.mapDef = mapDef;
        if (null == mapDef)
        {
            Debug.Log("副本ID不存在!!!" + configID);
            return false;
        }
        // Any dungeon with m_petCount of 1 or more opens the pet lineup panel with this config
        // instead of continuing the entry.
        if (mapDef.m_petCount >= 1)
        {
            UIManager.Instance.ShowUI("ui_pet_embattle_panel", mapDef);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 请求立即进入副本 
    /// </summary>
    /// <param name="uuid"></param> 离队分享副本
    /// <param name="modelId"></param> 副本ID
    /// <param name="npcId"></param> 
    /// <param name="fightType"></param> 1单人，2多人，3本服, 无默认1
    public void ReqEnterMapInstanceImmediaty(long uuid, int modelId, long npcId = 0, int fightType = 1)
    {
        // While the server is still loading a map, the request is not sent. The wait helper calls
        // this method again with the same arguments once the loading flag clears, and logs a
        // message if the wait fails.
        if (SceneManager.instance.tagServerEnterMapLoading)
        {
            Helper.WaitForCondition(WaitForConditionType.等待EnterMapLoadFinishRes, () =>
            {
                ReqEnterMapInstanceImmediaty(uuid, modelId, npcId, fightType);
            }, () =>
            {
                Debug.Log("未等到EnterMapLoadFinishRes消息");
            }, () =>
            {
                return (!SceneManager.instance.tagServerEnterMapLoading);
            }, 2f);
            return;
        }
        var config = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(modelId);
        // Type 17 overrides the caller's fightType with 3.
        if (config != null && config.m_type == 17)   //仙魔界
        {
            fightType =3;
        }
        var msg = new EnterMapInstanceRequest();
        msg.modelID = modelId;
        msg.id = uuid;
        msg.npcId = npcId;
        msg.fightType = fightType;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求离开副本
    /// </summary>
    public void ReqLeaveMapInstance()
    {
        //强行停止所有协程 停止AI
        SingleInstance<TriggerManager>.instance.StopAllCoroutines();
        UIManager.Instance.HideUI("ui_mapInstance_info", false);
        MainCharacterAIHelper.Instance.SetAutoFight(false);
        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
        Game.MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
        var msg = new QuitMapInstanceRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }
    /// <summary>
    /// 请求Npc进入副本
    /// </summary>
    /// <param name="mapid">副本ID</param>
    /// <param name="npcid">NPCID</param>
    public void ReqNpcEnterMap(int mapid,long npcid)
    {
        MapinstanceDef def = SingleInstance<MapinstanceDefManager>.Instance.GetDataByID(mapid);
        // NPC entry always sends fightType 2, after mercenary recruitment has finished.
        BaseManager<TeamInfoManager>.Instance.RecruitMercenary(def ,()=>{
            ReqEnterMapInstanceImmediaty(0, mapid, npcid, 2);
        });
    }

    /// <summary>
    /// 请求副本增加BUFF
    /// </summary>
    public void ReqMapInstanceAddBuff(int buffid)
    {
        Debug.Log("客户端请求Buff---->ID：" + buffid);
        var msg = new MapInstanceAddBuffRequest();
        msg.buffId = buffid;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求副本功能该patch不支持
    /// </summary>
    public void ReqMapInstanceFinish(int type)
    {
        var msg = new MapInstanceFinishRequest();
        msg.type = type;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    #region [世界BOSS]
    /// <summary>
    /// 世界boss信息请求
    /// </summary>
    public void ReqWorldBossInfo()
    {
        var msg = new WorldBossInfoRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }
    /// <summary>
    /// 请求副本伤害排行榜
    /// </summary>
    public void ReqMapInstanceDamageRecord()
    {
        var msg = new MapInstanceDamageRecordRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }
    #endregion
    #region 巴比楼
    /// <summary>
    /// 巴比楼排行榜请求
    /// </summary>
    public void ReqBabelRankRequest()
    {
        var msg = new BabelRankRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }
    /// <summary>
    /// 巴比楼基础数据请求
    /// </summary>
    public void ReqBabelBaseInfo()
    {
        var msg = new BabelBaseInfoRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    public void ReqReceiveBabelAward()
    {
        var msg = new ReceiveBabelAwardRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }
    #endregion
    #region[佣兵系统]
    /// <summary>
    /// The robot config ids chosen for hire. AddEmployId skips duplicates and ReqEmployRobot sends
    /// them all; nothing here clears the list after sending.
    /// </summary>
    public List<int> employRobotIds = new List<int>();

    public void AddEmployId(int id)
    {
        if (!employRobotIds.Contains(id))
        {
            employRobotIds.Add(id);
        }
    }

    public void RemoveEmployId(int id)
    {
        if (employRobotIds.Contains(id))
        {
            employRobotIds.Remove(id);
        }
    }

    /// <summary>
    /// 请求佣兵界面佣兵列表
    /// </summary>
    public void ReqRobotList()
    {
        var msg = new RobotListRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求佣兵
    /// </summary>
    public void ReqEmployRobot()
    {
        var msg = new EmployRobotRequest();
        foreach (int id in employRobotIds)
        {
            msg.configId.Add(id);
        }
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    #endregion

    /// <summary>
    /// 修仙之路难度信息请求
    /// </summary>
    public void ReqLianXianLuMapInfo()
    {
        var msg = new LianXianLuMapInfoRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    public LianXianLuDifficultyInfoResponse LianXianLuDifficultyInfoResponse { get; set; }
    public LianXianLuMapInfoResponse LianXianLuMapInfoResponse { get; set; }

    public int mapID;

    /// <summary>
    /// 当前副本的各种难度的信息
    /// </summary>
    public void ReqLianXianLuDifficultyInfo(int mapid)
    {
        // Stores the map id so UpdateLXLData can later find this map's red dot in
        // LianXianLuMapInfoResponse.
        mapID = mapid;
        var msg = new LianXianLuDifficultyInfoRequest();
        msg.mapId = mapid;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 当前副本当前难度的详情数据
    /// </summary>
    /// <param name="mapid"></param>
    public void ReqLianXianLuDetailInfo(int mapid, int difficulty)
    {
        // Stores the requested difficulty before sending.
        curLianDifficulty = difficulty;
        var msg = new LianXianLuDetailInfoRequest();
        msg.mapId = mapid;
        msg.difficulty = difficulty;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 修仙之路领取奖励
    /// （type）1领取全部，0领取单个
    /// </summary>
    /// <param name="id">
    /// type1 对应难度的详情配置id
    /// type0 对应副本的配置id
    /// </param>
    public void ReqLianXianLuGetAward(int type, int id)
    {
        var msg = new LianXianLuGetAwardRequest();
        msg.configId = id;
        msg.type = type;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// Scans the whole config table and returns the first entry found for the map in enumeration
    /// order, or an empty string when none matches.
    /// </summary>
    public string GetLianXianLuIconName(int mapid)
    {
        var dic = SingleInstance<LianxianluDefManager>.instance.data;
        foreach (var item in dic)
        {
            if (mapid == item.Value.m_map_id)
            {
                return item.Value.m_icon_name;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 通过副本id拿到总奖励展示
    /// </summary>
    /// <param name="mapid"></param>
    /// <returns></returns>
    public string GetLianXianAllRewardStr(int mapid, out int configid)
    {
        var dic = SingleInstance<LianxianluDefManager>.instance.data;
        foreach (var item in dic)
        {
            if (mapid == item.Value.m_map_id)
            {
                configid = item.Value.m_id;
                return item.Value.m_all_award;
            }
        }
        configid = 0;
        return string.Empty;
    }

    public string GetLianXianDifficultyRewardStr(int id)
    {
        var dic = SingleInstance<LianxianluDefManager>.instance.data;
        foreach (var item in dic)
        {
            if (id == item.Value.m_id)
            {
                return item.Value.m_difficulty_award;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns 0 for an unknown config id; UpdateLXLData uses this to turn a claimed configId into
    /// its difficulty.
    /// </summary>
    public int GetLianXianDifficulty(int id)
    {
        var dic = SingleInstance<LianxianluDefManager>.instance.data;
        foreach (var item in dic)
        {
            if (id == item.Value.m_id)
            {
                return item.Value.m_difficulty;
            }
        }
        return 0;
    }

    /// <summary>
    /// 每次领取奖励更新红点状态
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateLXLData(LianXianLuGetAwardResponse msg)
    {
        bool noSingleAwardLeft = true;
        if (lianXianLuDetailInfo != null)
        {
            foreach (var item in lianXianLuDetailInfo.info)
            {
                // Only a successful single claim (type other than 1) marks an item as claimed
                // (status 2). noSingleAwardLeft stays true only when no item is left in status 1, meaning
                // claimable.
                if (item.configId == msg.configId && msg.result == 0 && msg.type != 1)
                {
                    item.status = 2;
                }
                if (item.status == 1)
                {
                    noSingleAwardLeft = false;
                }
            }

            // A type 1 claim marks the difficulty-wide award as claimed (status 2).
            if (msg.type == 1)
            {
                lianXianLuDetailInfo.difficultyAwardStatus = 2;
            }
        }

        // Turns false when the claimed difficulty has every task finished and its difficulty award
        // still waiting (status 1).
        bool noDifficultyAwardLeft = true;
        if (LianXianLuDifficultyInfoResponse != null)
        {
            //检查该难度是否有新的红点状态
            foreach (var item in LianXianLuDifficultyInfoResponse.info)
            {
                // This clears the red dot for this difficulty once there are no single claims left
                // and the difficulty award is not waiting (status 1). Nothing is cleared while
                // lianXianLuDetailInfo is null.
                if (item.difficulty == GetLianXianDifficulty(msg.configId) && item.hasAward && noSingleAwardLeft && lianXianLuDetailInfo != null && lianXianLuDetailInfo.difficultyAwardStatus != 1)
                {
                    item.hasAward = false;
                    break;
                }
            }

            //检查该副本是否有新的红点状态
            foreach (var item in LianXianLuDifficultyInfoResponse.info)
            {
                if (item.difficulty == GetLianXianDifficulty(msg.configId) && item.hasAward && lianXianLuDetailInfo != null && lianXianLuDetailInfo.finshCount == lianXianLuDetailInfo.allCount && lianXianLuDetailInfo.difficultyAwardStatus == 1)
                {
                    noDifficultyAwardLeft = false;
                    break;
                }
            }

            // The map's red dot is cleared only when neither single nor difficulty awards remain,
            // and the map is the one stored in mapID by ReqLianXianLuDifficultyInfo.
            if (noSingleAwardLeft && noDifficultyAwardLeft)
            {
                if (LianXianLuMapInfoResponse != null)
                {
                    foreach (var item in LianXianLuMapInfoResponse.info)
                    {
                        if (item.mapId == mapID)
                        {
                            item.hasAward = false;
                            break;
                        }
                    }
                }
            }

            // Raised whenever the difficulty info exists, even when no flag changed.
            SingleInstance<GameEventManager>.instance.OnEvent<LianXianLuDifficultyInfoResponse>(GameEventEnum.Update_LianXianLuDifficultyInfo, LianXianLuDifficultyInfoResponse);
        }
    }

    /// <summary>
    /// Rebuilds the LianXianLu red-dot list and hands it to RedPointsDataManager. When no track
    /// point has valueB set, an empty list is published and nothing else is added.
    /// </summary>
    public void CheckRedData()
    {
        var trackPoints = BaseManager<RedPointsDataManager>.Instance.GetRedInfo(TrackPointType.LianXianLu);
        if (trackPoints == null) return;

        List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();

        bool flag = true;
        foreach (var item in trackPoints)
        {
            if (item.valueB)
            {
                flag = false;
                // Each flagged track point adds an all-reward entry keyed by its valueI as text.
                list.Add(new RedPointsDataManager.Red(RedType.LX_AllReward, item.valueI.ToString()));
            }
        }

        if (flag)
        {
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.LianXianLu, list);
            return;
        }

        if (LianXianLuMapInfoResponse != null)
        {
            foreach (var item in LianXianLuMapInfoResponse.info)
            {
                // Map entries are encoded as "mapId|hasAward"; the bool prints as True or False,
                // e.g. "101|False".
                list.Add(new RedPointsDataManager.Red(RedType.LX_ItemAny, item.mapId + "|" + item.hasAward));
            }
        }

        if (LianXianLuDifficultyInfoResponse != null)
        {
            foreach (var item in LianXianLuDifficultyInfoResponse.info)
            {
                list.Add(new RedPointsDataManager.Red(RedType.LX_DetailAny, item.difficulty + "|" + item.hasAward));
            }
        }

        if (lianXianLuDetailInfo != null)
        {
            foreach (var item in lianXianLuDetailInfo.info)
            {
                // Only items still claimable (status 1) get a single-reward entry.
                if (item.status == 1)
                {
                    list.Add(new RedPointsDataManager.Red(RedType.LX_SingleReward, item.configId.ToString()));
                }
            }

            // The difficulty-wide entry is added only when finshCount equals allCount and that
            // award is still waiting (status 1).
            if (lianXianLuDetailInfo.finshCount == lianXianLuDetailInfo.allCount && lianXianLuDetailInfo.difficultyAwardStatus == 1)
            {
                list.Add(new RedPointsDataManager.Red(RedType.LX_SingleAllReward, string.Empty));
            }
        }

        BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.LianXianLu, list);
    }

    public MapInstanceRecord GetMapRecord(int id)
    {
        if (mapInstanceRecordDic.ContainsKey(id))
        {
            return mapInstanceRecordDic[id];
        }
        return null;
    }

    /// <summary>
    /// 获取解锁红色难度按钮状态
    /// </summary>
    public bool GetUnLock(int id)
    {
        if (mapInstanceRecordDic.ContainsKey(id))
        {
            return mapInstanceRecordDic[id].unlock;
        }
        return false;
    }

    /// <summary>
    /// True only when a record exists, the dungeon is not yet unlocked and the player meets its
    /// minimum level. Example: with m_min_level 50, level 49 gives false and level 50 gives true.
    /// </summary>
    public bool CheckJumpNext(int id)
    {
        if (mapInstanceRecordDic.ContainsKey(id) && !mapInstanceRecordDic[id].unlock)
        {
            if (Game.MainCharacterBase.instance.mInfo.Level < GetLevel(id))
            {
                return false;
            }
            return true;
        }
        return false;
    }

    public int GetLevel(int id)
    {
        // Returns the config's minimum level, or 0 for an unknown id.
        MapinstanceDef def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(id);
        if (def != null)
        {
            return def.m_min_level;
        }
        return 0;
    }

    #region 仙魔界
    /// <summary>
    /// 请求仙魔界副本信息
    /// </summary>
    public void ReqXianMoJieInfo()
    {
        var msg = new XianMoJieInfoRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求仙魔界伏魔尊者对话
    /// </summary>
    /// <param name="talkid">对话选项Id</param>
    /// <param name="npcid">NPCid</param>
    public void ReqXianMoJieDialogue(int talkid,int npcid)
    {
        var msg = new XianMoJieDialogueRequest();
        msg.languageId = talkid;
        msg.npcId = npcid;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求魔族首领资源数
    /// </summary>
    public void ReqMoZuChiefNpcCount(int npcid)
    {
        var msg = new MoZuChiefNpcCountRequest();
        msg.npcId = npcid;
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }

    /// <summary>
    /// 请求聚灵药水持续时间
    /// </summary>
    public void ReqJuLingPillTime()
    {
        var msg = new JuLingPillTimeRequest();
        SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
    }
    #endregion

    #region 正邪天魔
    /// <summary>
    /// 请求正邪天魔副本信息
    /// </summary>
    public void ReqZhengTaoTianMoRank()
    {
        var msg = new ZhengTaoTianMoRankRequest();
        // The message id is passed here as the MID constant, not as msg.msgID.
        SingleInstance<TCPConnection>.instance.Send(MID.ZhengTaoTianMoRankReq, msg);
    }

    #endregion

    /// <summary>
    /// 取得副本内指定层的限定时间   毫秒 转秒
    /// </summary>
    /// <returns></returns>
    public int GetQianKunLianLayerTime(int layer)
    {
        // m_curDef must be set, because it is dereferenced without a check. The layer key is the
        // dungeon id times 1000 plus the layer, e.g. dungeon 12 layer 3 gives 12003; the time is
        // truncated from milliseconds to seconds.
        Mapinstance_layerDef def = SingleInstance<Mapinstance_layerDefManager>.instance.GetDataByID((m_curDef.m_id * 1000) + layer);
        if (def != null)
        {
            return def.m_challenge_time / 1000;
        }
        return 0;
    }

    public int GetQianKunLianMaxLayer()
    {
        var data = SingleInstance<Mapinstance_layerDefManager>.instance.data;
        int index = 0;
        // Counts layer configs whose id, as decimal text, contains that digit sequence anywhere in
        // it.
        foreach (var item in data)
        {
            if (item.Value.m_id.ToString().Contains("18002"))
            {
                index++;
            }
        }
        return index;
    }

    /// <summary>
    /// 根据排名获得正邪天魔奖励文本
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public string GetTianMoRewardByRank(int rank)
    {
        Dictionary<int, Tianmo_rank_awardDef> datas = SingleInstance<Tianmo_rank_awardDefManager>.instance.data;

        foreach (var item in datas)
        {
            // A single-rank entry needs an exact match and a range entry includes both ends.
            // Example: with entries 1–1 and 2–10, rank 5 matches the second.
            if (item.Value.m_rank_start == item.Value.m_rank_end)
            {
                if (rank == item.Value.m_rank_start)
                {
                    return item.Value.m_award;
                }
            }
            else
            {
                if (rank >= item.Value.m_rank_start && rank <= item.Value.m_rank_end)
                {
                    return item.Value.m_award;
                }
            }
        }
        // When no range matches, this falls back to the entry whose key equals the table's count
        // minus one.
        return datas[datas.Count - 1].m_award;
    }

    /// <summary>
    /// 获得天魔每层的限制时间  
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    public int GetTianMoLayerTime(int layer)
    {
        // Uses the same layer key as GetQianKunLianLayerTime but returns m_challenge_time
        // unchanged, without dividing by 1000.
        Mapinstance_layerDef def = SingleInstance<Mapinstance_layerDefManager>.instance.GetDataByID((m_curDef.m_id * 1000) + layer);
        if (def != null)
        {
            return def.m_challenge_time;
        }
        return 0;
    }



    /// <summary>
    /// 根据任务类型  筛选副本表（用在任务装置配置二键飞行上）
    /// </summary>
    /// <param name="type"></param>
    public MapinstanceDef GetDefByTaskType(Sub_Task_Type type)
    {
        // Returns the first config in enumeration order whose m_link_taskType equals the enum's
        // integer value, or logs and returns null.
        var data = SingleInstance<MapinstanceDefManager>.Instance.data;
        foreach(var item in data)
        {
            if (item.Value.m_link_taskType == (int)type)
            {
                return item.Value;
            }
        }
        Debug.Log(string.Format("任务类型{0}={1}没有在副本表mapinstance.xlsx的link_taskType字段中找到配置!!",type,(int)type));
        return null;
    }

    #region [巴比楼雇佣机器人]

    /// <summary>
    /// 巴比楼雇佣机器人
    /// </summary>
    /// <param name="count"></param>
    public void SendHireRobotRequest(int count)
    {
        var msg = new HireRobotRequest();
        msg.num = count;
        SingleInstance<TCPConnection>.Instance.Send(MID.HireRobotReq, msg);
    }
    #endregion


    public string GetDifficulty(int difficulty)
    {
        string difficultyStr = string.Empty;
        // Difficulties 1 to 6 map to language ids 50001 to 50006, wrapped in parentheses. Any
        // other value gives an empty string.
        switch (difficulty)
        {
            case 1:
                difficultyStr = string.Format("({0})", Helper.GetLanguage(50001));
                break;
            case 2:
                difficultyStr = string.Format("({0})", Helper.GetLanguage(50002));
                break;
            case 3:
                difficultyStr = string.Format("({0})", Helper.GetLanguage(50003));
                break;
            case 4:
                difficultyStr = string.Format("({0})", Helper.GetLanguage(50004));
                break;
            case 5:
                difficultyStr = string.Format("({0})", Helper.GetLanguage(50005));
                break;
            case 6:
                difficultyStr = string.Format("({0})", Helper.GetLanguage(50006));
                break;
        }
        return difficultyStr;
    }

    public void ReqJuLingNpcRefresh()
    {
        // Only the team captain sends the refresh; for other players this does nothing.
        if (BaseManager<TeamInfoManager>.instance.IsCaptain())
        {
            JuLingNpcRefreshRequest msg = new JuLingNpcRefreshRequest();
            SingleInstance<TCPConnection>.Instance.Send(MID.JuLingNpcRefreshReq, msg);
            DebugHelper.Log("聚灵请求刷npc", DebugTypeEnum.Base);
        }
    }

    public class JulingTask
    {
        public int mapid;
        public ProtoMessage.Vector3 pos;
        public long npcid;
        public int line;
    }

    /// <summary>
    /// One shared instance whose fields callers overwrite; it is created once and never replaced
    /// here.
    /// </summary>
    public JulingTask julingTask = new JulingTask();

    public override void Init()
    {

    }

    public override void Dispose()
    {

    }

    public override void Free()
    {

    }
}
