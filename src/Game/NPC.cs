/*
 * Controls one scene NPC. It is created from a server map object or from a config id, and either
 * way it loads its mesh. When loading finishes, it subscribes to task and background events,
 * attaches a name HUD and an optional pop-talk bubble to the model's "up" bone, and sets up a
 * collider. A click either turns the NPC toward the nearby main character and opens the NPC tip
 * panel, or first walks the character to it. The panel then asks for a list of NPCFunction
 * buttons, built from the NPC's tasks plus its semicolon-separated function config, and each
 * button holds a delegate that sends the matching request. Each frame replays the pop-talk on a
 * timer and, for type 10 NPCs, switches PK mode as the character crosses a distance threshold.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.SingleInstance;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util.Pool;
using AI;
using Util.Resources;

namespace Game
{
    public class NPC : MessageCharacter
    {
        /// <summary>
        /// Taken from the "HUDNPC" pool or loaded fresh, parented under the model's "up" bone, and
        /// given back to the pool in PoolUnInitObject.
        /// </summary>
        private HUDNPC m_hud;
        /// <summary>
        /// Instantiated on the first ShowPopTalk that has text and reused for later replays; it is
        /// destroyed in OnDisable rather than pooled.
        /// </summary>
        private HUDPopTalk hudPopTalk;

        /// <summary>
        /// 身上任务
        /// </summary>
        private List<Task> m_taskList;
        /// <summary>
        /// Holds the NpcDef looked up by config id; every config-driven property of this NPC reads
        /// through it, so CreateByMessage or CreateByConfig must fill it before anything else uses
        /// it.
        /// </summary>
        private NpcInfo m_info = new NpcInfo();
        /// <summary>
        /// Npc携带的功能
        /// </summary>
        private FunType m_funType = FunType.None;
        /// <summary>
        /// org 按钮使用点击按钮锁，防止镜头移动时冲突点击其他NPC
        /// </summary>
        private bool isClickLock;
        /// <summary>
        /// Poptalk计时器
        /// </summary>
        private float poptalkCheckTime;
        public NPC()
        {

        }

        /// <summary>
        /// Removes the three handlers added in LoadOver so a released NPC stops reacting to task,
        /// task-over and background events.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Task_Update, OnTaskChange);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackGroundEnable);
            SingleInstance<GameEventManager>.instance.RemoveEvent<int>(GameEventEnum.Task_Over, TaskOver);
        }

        /// <summary>
        /// Lets base-class code typed against CharacterBaseInfo reach this NPC's NpcInfo.
        /// </summary>
        public override CharacterBaseInfo mInfoBase
        {
            get { return this.m_info; }
        }

        /// <summary>
        /// Server spawn path: SetInfoByMessage resolves the NpcDef that MeshName reads, so
        /// LoadResource has to come after it; the facing comes from the current scene's direction
        /// for this config id.
        /// </summary>
        public override void CreateByMessage(MapObject message)
        {
            base.CreateByMessage(message);
            m_info.SetCharacter(this);
            m_info.SetInfoByMessage(message);
            LoadResource(m_info.MeshName);
            gameObject.layer = 9;
            m_transform.rotation = SingleInstance<SceneManager>.instance.CurScene.GetNpcDir(m_info.ConfigID);
            Debug.Log("刷npc:" + mInfoBase.ID);
        }

        /// <summary>
        /// Creation from a config id alone, without base.CreateByMessage, so only the NpcDef-backed
        /// data is set; the mesh load and facing follow the same steps as the message path.
        /// </summary>
        public void CreateByConfig(int configid, int layer = 0)
        {
            m_info.SetCharacter(this);
            m_info.SetInfoByConfig(configid);
            LoadResource(m_info.MeshName);
            m_transform.rotation = SingleInstance<SceneManager>.instance.CurScene.GetNpcDir(m_info.ConfigID);
        }

        /// <summary>
        /// Reads the type from the first comma field, but only when the function string has exactly
        /// one semicolon entry; with several entries, or an empty string, the result is
        /// FunType.None. Example: "4,7,100" gives (FunType)4, while "0,12,5;4,7,6" gives None. The
        /// result is also stored in m_funType.
        /// </summary>
        public FunType GetFunType()
        {
            if (!string.IsNullOrEmpty(m_info.FunctionString))
            {
                string[] strs = Helper.SplitConfigStringBySemicolon(m_info.FunctionString);
                if (strs.Length == 1)
                {
                    string[] funStr = Helper.SplitConfigStringByComma(strs[0]);
                    m_funType = (FunType)(int.Parse(funStr[0]));
                }
                else
                {
                    m_funType = FunType.None;
                }
            }
            else
            {
                m_funType = FunType.None;
            }
            return m_funType;
        }

        /// <summary>
        /// Returns the second comma field of the first semicolon entry as an int, e.g.
        /// "3,2001,55;4,7,6" gives 2001; an empty function string gives 0.
        /// </summary>
        public int GetNpcMapid()
        {
            int id = 0;
            if (!string.IsNullOrEmpty(m_info.FunctionString))
            {
                string[] strs = Helper.SplitConfigStringBySemicolon(m_info.FunctionString);
                if (strs.Length > 0)
                {
                    string[] funStr = Helper.SplitConfigStringByComma(strs[0]);      
                    id = int.Parse(funStr[1]);//原上面的代码为判断函数功能类型，现直接写着。
                }
            }
            else
            {
                id = 0;
            }
            return id;

        }


        /// <summary>
        /// 获取NPC的对话内容
        /// </summary>
        /// <returns></returns>
        public string GetBaseTalkString()
        {
            return m_info.TalkString;
        }

        /// <summary>
        /// Turning the background on locks clicks and schedules an unlock 0.8 s later, and turning
        /// it off unlocks at once; a scheduled unlock still fires even if the background was
        /// toggled again in between.
        /// </summary>
        void OnBackGroundEnable(bool state)
        {
            if (state)
            {
                isClickLock = true;
                Helper.AddDelayAction(0.8f, delegate() { isClickLock = false; });
            }
            else
            {
                isClickLock = false;
            }
        }

        /// <summary>
        /// Refreshes m_taskList for this config id and pushes it to the HUD symbols. A null result
        /// leaves the HUD as it was, and GetFunction and GetTaskFunction then treat m_taskList as
        /// holding no tasks.
        /// </summary>
        void OnTaskChange()
        {
            m_taskList = BaseManager<TasksManager>.instance.GetNpcTask(m_info.ConfigID);
            if (m_taskList == null)
            {

                Debug.Log("npc身上不存在任务：" + m_info.ConfigID);
                return;
            }
            if (m_hud != null)
            {
                m_hud.SetSymbol(m_taskList);
            }
        }

        /// <summary>
        /// The task id is not used; any finished task calls SetEnable on the HUD when one is
        /// attached.
        /// </summary>
        void TaskOver(int taskid)
        {
            if (m_hud != null)
            {
                m_hud.SetEnable();
            }
        }

        /// <summary>
        /// Runs once the mesh resource is ready; Unity's overloaded null check catches an NPC
        /// destroyed while loading, and then nothing is subscribed or attached.
        /// </summary>
        protected override void LoadOver()
        {
            if (this == null)
            {
                Debug.Log("NPC名字:" + m_info.Name + "|meshName:" + m_info.MeshName);
                return;
            }
            base.LoadOver();


            // A model whose name differs from the requested resource is destroyed and meshControl
            // cleared; InitHud then returns before attaching, and ShowPopTalk only logs and does
            // not load a bubble.
            if (meshControl != null && m_resName != meshControl.name)
            {
                Debug.Log("当前加载名字:" + m_resName + "|重复错误加载模型资源:" + meshControl.name);
                GameObject.Destroy(meshControl.gameObject);
                meshControl = null;
            }
            // Subscriptions start only after a successful load and are paired with the removals in
            // OnRelease and PoolUnInitObject.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Task_Update, OnTaskChange);
            SingleInstance<GameEventManager>.Instance.AddEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackGroundEnable);
            SingleInstance<GameEventManager>.instance.AddEvent<int>(GameEventEnum.Task_Over, TaskOver);
            // The HUD may arrive later through an async load; InitHud calls OnTaskChange itself,
            // so the first task symbols appear on either path.
            LoadHud();
            LoadShadow();
            Helper.ChangeRenderLayer(transform, GameDefine.LayerDefine.OtherPlayerLayer);
            // The collider scale grows with the configured size but never goes below 1.2: size 0.5
            // gives 1.2, size 2 gives 2.4.
            InitCollider(1.2f * Mathf.Max(1f, m_info.Size));
            ShowPopTalk();
        }

        /// <summary>
        /// Prepares the NPC for pool reuse: it unsubscribes the same events as OnRelease, detaches
        /// the HUD from the bone so it is not carried with the model, and recycles it under the key
        /// LoadHud takes from.
        /// </summary>
        public override void PoolUnInitObject()
        {
            base.PoolUnInitObject();
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Task_Update, OnTaskChange);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<bool>(GameEventEnum.OnBackgroundEnabled, OnBackGroundEnable);
            SingleInstance<GameEventManager>.instance.RemoveEvent<int>(GameEventEnum.Task_Over, TaskOver);
            if (m_hud != null)
            {
                m_hud.transform.SetParent(null);
                BaseManager<ResourcePoolManager>.instance.Recycle("HUDNPC", m_hud.gameObject);
                m_hud = null;
            }
        }

        public override CharacterType GetCharacterType()
        {
            return CharacterType.NPC;
        }

        //NPC显示主界面按钮，方便使用
        public override void OnRayClick()
        {
            // Does nothing while the background lock is on. Within 3 units it faces the character,
            // raises NPCTalkStart and opens the tip panel with this NPC. Farther away, the same
            // steps run in the callback after the character is moved to within 2 units, which is
            // inside the 3-unit radius, so a later click opens the panel directly.
            if (isClickLock)
                return;
            UIManager ui = UIManager.Instance;
            if (Vector3.Distance(MainCharacterBase.instance.m_transform.position, m_transform.position) < 3f)
            {
                Vector3 lookAt = MainCharacterBase.instance.transform.position;
                if (!m_transform.position.Equals(lookAt))
                {
                    NpcDef def = SingleInstance<NpcDefManager>.instance.GetDataByID(m_info.ConfigID);
                    // Turning toward the player is allowed per NPC only when the def's
                    // m_allow_rotate equals 1.
                    if (def.m_allow_rotate == 1)
                    {
                        m_transform.DOLookAt(lookAt, GameDefine.COMMON_CHARACTER_ROTATE_DURATION).SetEase(Ease.Linear);
                    }
                }
                // NPCTalkStart carries the config id, not the server id, and is raised before the
                // panel opens.
                SingleInstance<GameEventManager>.Instance.OnEvent<int>(GameEventEnum.NPCTalkStart, mInfoBase.ConfigID);
                ui.ShowUI("ui_npc_tip_panel", this);
            }
            else
            {
                BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(m_transform.position, 2f, delegate()
                {
                    Vector3 lookAt = MainCharacterBase.instance.transform.position;
                    // The NPC may be destroyed while the character walks, so the transform is
                    // checked with Unity null semantics before use.
                    if (null == m_transform)
                    {
                        return;
                    }
                    if (!m_transform.position.Equals(lookAt))
                    {
                        NpcDef def = SingleInstance<NpcDefManager>.instance.GetDataByID(m_info.ConfigID);
                        if (def.m_allow_rotate == 1)
                        {
                            m_transform.DOLookAt(lookAt, GameDefine.COMMON_CHARACTER_ROTATE_DURATION).SetEase(Ease.Linear);
                        }
                    }
                    SingleInstance<GameEventManager>.Instance.OnEvent<int>(GameEventEnum.NPCTalkStart, mInfoBase.ConfigID);
                    ui.ShowUI("ui_npc_tip_panel", this);
                });
            }
        }

        /// <summary>
        /// Turns the NPC back to the scene's configured facing for its config id, undoing the
        /// DOLookAt from OnRayClick.
        /// </summary>
        public override void OnClickRelease()
        {
            m_transform.DORotateQuaternion(SingleInstance<SceneManager>.instance.CurScene.GetNpcDir(m_info.ConfigID), GameDefine.COMMON_CHARACTER_ROTATE_DURATION).SetEase(Ease.Linear);
        }

        /// <summary>
        /// Builds the tip panel's buttons: first one per held task, then entries from the function
        /// string. If a condition string exists, each semicolon entry is paired by index with one
        /// condition; otherwise the older per-type rules decide which entries appear.
        /// </summary>
        public List<NPCFunction> GetFunction()
        {
            List<NPCFunction> list = new List<NPCFunction>();
            if (m_taskList != null)
            {
                int count = m_taskList.Count;
                for (int i = 0; i < count; i++)
                {
                    // CULTIVATION tasks are left out here; GetTaskFunction still includes them.
                    if (m_taskList[i].SubType != Sub_Task_Type.CULTIVATION)
                    {
                        list.Add(TaskFunction(m_taskList[i]));
                    }
                }
            }

            if (!string.IsNullOrEmpty(m_info.FunctionString))
            {
                string[] strs = Helper.SplitConfigStringBySemicolon(m_info.FunctionString);
                
                if (!string.IsNullOrEmpty(m_info.FunctionCondition))//功能条件存在则判断是否添加到NPC功能list
                {
                    string[] conditions = Helper.SplitConfigStringBySemicolon(m_info.FunctionCondition);
                    // Entries and conditions must match one to one; on a count mismatch an error
                    // is logged and no config entries are added, but the task entries stay.
                    if (strs.Length == conditions.Length)
                    {
                        for (int i = 0; i < conditions.Length; i++)
                        {
                            // Each condition is "type,value". The zero condition type adds the
                            // entry outright. Level needs the character's level to be at least the
                            // value: a value of 30 with level 35 adds it. Task needs a task with
                            // that config id among unreceived, received or completed tasks, at
                            // most 1000 fetched.
                            string[] condition = conditions[i].Split(new char[] { ',' });
                            Fun_Condition condiotionType = (Fun_Condition)Int32.Parse(condition[0]);
                            if (condiotionType == 0)
                            {
                                list.Add(this.ConfigFunction(strs[i]));
                            }
                            if (condition.Length > 1)
                            {
                                int conditionValue = Int32.Parse(condition[1]);

                                switch (condiotionType)
                                {

                                    case Fun_Condition.Level:
                                        int roleLevel = MainCharacterBase.instance.mInfo.Level;
                                        if (roleLevel >= conditionValue)
                                        {
                                            list.Add(this.ConfigFunction(strs[i]));
                                        }
                                        break;
                                    case Fun_Condition.Task:
                                        List<Task> tasks = BaseManager<TasksManager>.Instance.GetTasks(new Task_State[] { Task_State.Unreceived, Task_State.Received, Task_State.Completed }, new Task_Type[] { Task_Type.All_Task_Type }, 1000);
                                        foreach (var task in tasks)
                                        {
                                            if (task.ConfigID == conditionValue)
                                            {
                                                list.Add(this.ConfigFunction(strs[i]));
                                                // Stops at the first matching task so the entry is
                                                // added once.
                                                break;
                                            }
                                        }
                                        break;
                                }

                            }

                        }
                    }
                    else
                    {
                        DebugHelper.LogError("npc 按钮功能条件配置有误！+ID:"+mInfoBase.ConfigID);
                    }


                }
                else//功能条件不存在，按照旧版代码执行
                {
                    // Types 2 and 8 show only while GetSubTasks returns null for HANGBANG or
                    // GUILD. Types 3 and 13 read field 1: 0 shows the entry only without a
                    // CULTIVATION or JULING subtask, and a positive value only with one, so
                    // "3,0,..." hides while a cultivation task is held. Every other type always
                    // shows.
                    for (int i = 0; i < strs.Length; i++)
                    {
                        string[] str = strs[i].Split(new char[] { ',' });
                        int type = int.Parse(str[0]);
                        if (type == 2)
                        {
                            List<Task> cultivationTasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.HANGBANG);
                            if (null == cultivationTasks)
                            {
                                list.Add(this.ConfigFunction(strs[i]));
                            }
                        }
                        else if (type == 8)
                        {
                            List<Task> cultivationTasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.GUILD);
                            if (null == cultivationTasks)
                            {
                                list.Add(this.ConfigFunction(strs[i]));
                            }
                        }
                        else if (type == 3)
                        {
                            int needIsTeamleader = int.Parse(str[1]);//功能检测条件（队长/队员/任意）
                            List<Task> cultivationTasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.CULTIVATION);
                            if ((null != cultivationTasks && needIsTeamleader > 0)
                                || (null == cultivationTasks && needIsTeamleader == 0))
                            {
                                list.Add(this.ConfigFunction(strs[i]));
                            }
                        }
                        else if (type == 13)
                        {
                            int needIsTeamleader = int.Parse(str[1]);//功能检测条件（队长/队员/任意）
                            List<Task> cultivationTasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.JULING);
                            if ((null != cultivationTasks && needIsTeamleader > 0)
                                || (null == cultivationTasks && needIsTeamleader == 0))
                            {
                                list.Add(this.ConfigFunction(strs[i]));
                            }
                        }
                        else
                        {
                            list.Add(this.ConfigFunction(strs[i]));
                        }
                    }

                    
                }


            }
            return list;
        }

        /// <summary>
        /// 获取任务相关的Function
        /// </summary>
        /// <returns></returns>
        public List<NPCFunction> GetTaskFunction()
        {
            // Same task buttons as GetFunction but keeps CULTIVATION tasks too; the list is empty
            // when m_taskList is null.
            List<NPCFunction> list = new List<NPCFunction>();
            if (m_taskList != null)
            {
                int count = m_taskList.Count;
                for (int i = 0; i < count; i++)
                {
                    list.Add(TaskFunction(m_taskList[i]));
                }
            }
            return list;
        }

        /// <summary>
        /// The button is named by the task's language id; main tasks get type 1 and others keep the
        /// NPCFunction default. The delegate captures the Task and starts auto-task for its config
        /// id.
        /// </summary>
        NPCFunction TaskFunction(Task task)
        {
            NPCFunction function = new NPCFunction();
            function.m_name = Helper.GetLanguage(task.Info.m_name);
            if (task.Type == Task_Type.Main)
                function.type = 1;
            function.m_action = delegate()
            {
                BaseManager<MainCharacterAIHelper>.Instance.AutoTaskOn(task.ConfigID);
            };
            return function;
        }

        /// <summary>
        /// Entry fields: 0 type, 1 parameter, 2 name language id. Fewer than 3 fields gives null.
        /// </summary>
        NPCFunction ConfigFunction(string str)
        {

            string[] value = Helper.SplitConfigStringByComma(str);//0:功能标识1：配置 2:功能名称  3：功能高亮状态 4：功能结束时间
            // Field 2 supplies the button name, so an entry with fewer than three fields is logged
            // and returns null.
            if (value.Length < 3)
            {
                DebugHelper.LogError("npc 功能按钮功能配置有误！");
                return null;
            }
            NPCFunction function = new NPCFunction();
            function.m_name = Helper.GetLanguage(int.Parse(value[2]));
            int mapId;
            // A non-numeric parameter leaves mapId at 0 rather than throwing, so UI names for type
            // 4 pass through here.
            int.TryParse(value[1], out mapId);
            // Field 0 is parsed each time the action runs, not when the button is built. After
            // every case except a blocked type 12, the tip panel is hidden.
            function.m_action = delegate()
            {

                switch (int.Parse(value[0]))
                {
                    case 0://副本
                        BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(mapId);
                        DebugHelper.Log("进入副本！");
                        break;
                    // Type 1 only reaches the trailing HideUI.
                    case 1:

                        break;
                    case 2:
                        BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.HANGBANG);
                        break;
                    case 3://组队任务
                        // Parameter 0 means accept the team task, which requires a team, otherwise
                        // the team panel opens; any other value enters map mapId through this NPC.
                        if (int.Parse(value[1]) == 0)
                        {
                            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam())//如果有队伍
                                BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.CULTIVATION);
                            else
                            {
                                UIManager.Instance.HideUI("ui_npc_tip_panel", false);
                                UIManager.Instance.ShowUI("ui_team_panel", "target", BaseManager<TeamInfoManager>.instance.teamTarget.target);
                            }
                        }
                        else
                        {
                            BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(mapId, mInfoBase.ID);
                        }
                        break;
                    // Same flow as type 3, but accepting a JULING team task.
                    case 13://茅斋组队任务
                        if (int.Parse(value[1]) == 0)
                        {
                            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam())//如果有队伍
                                BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.JULING);
                            else
                            {
                                UIManager.Instance.HideUI("ui_npc_tip_panel", false);
                                UIManager.Instance.ShowUI("ui_team_panel", "target", BaseManager<TeamInfoManager>.instance.teamTarget.target);
                            }
                        }
                        else
                        {
                            BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(mapId, mInfoBase.ID);
                        }
                        break;
                    case 15://长白山
                        // Uses the same enter-through-NPC request as types 3, 11 and 13, passing
                        // mapId and this NPC's server id.
                        BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(mapId, mInfoBase.ID);//原来的协议有问题，先用这个协议。
                        break;

                    case 8:
                        //判断是否接取镇派任务功能
                        BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.GUILD);
                        break;
                    // Field 1 is "uiName" or "uiName:arg1:arg2". ParseUI splits it, and the
                    // arguments are passed to ShowUI only when a colon was present.
                    case 4:
                        string uiName;
                        string[] parameters;
                        ParseUI(value[1], out uiName, out parameters);
                        if (parameters != null)
                        {
                            UIManager.Instance.ShowUI(uiName, parameters);
                        }
                        else
                        {
                            UIManager.Instance.ShowUI(uiName);
                        }
                        break;
                    // The raw field 1 string goes to the guild boss panel unparsed.
                    case 5://打开公会BOSS面板
                        UIManager.Instance.ShowUI("ui_guild_boss_panel", value[1]);
                        break;
                    case 6://魔灵洞窟
                        BaseManager<MapInstanceData>.instance.ReqEnterMapInstanceImmediaty(0, mapId, m_info.ID, 3);//3维魔灵洞窟Map表ID
                        break;
                    // Hides the panel first, then sends a join request for activity 1010 over the
                    // TCP connection.
                    case 7://进入八仙
                        UIManager.Instance.HideUI("ui_npc_tip_panel", false);
                        ExamQuestionJoinRequest joinRequest = new ExamQuestionJoinRequest();
                        joinRequest.activityId = 1010;
                        SingleInstance<TCPConnection>.instance.Send(MID.ExamQuestionJoinReq, joinRequest);
                        break;
                    case 10:
                        UIManager.Instance.ShowUI("ui_arena_tip_panel");
                        break;
                    // Field 1 "0" sends the apprentice request and anything else the
                    // apprenticeship request, both with this NPC's server id.
                    case 9:
                        if (value[1] == "0")
                        {
                            BaseManager<MentorManager>.instance.SendMentorgApprenticeRequest(m_info.id);
                         
                        }
                        else
                        {
                            BaseManager<MentorManager>.instance.SendMentorgApprenticeshipRequest(m_info.id);
                        }
                        break;
                    case 11://华夏仙宗
                        BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(mapId, mInfoBase.ID);
                        break;
                    // With a Shimen task already held, it shows a move tip and returns before the
                    // trailing HideUI, so the panel stays open; otherwise it requests a SPY task.
                    case 12:
                        if (BaseManager<TasksManager>.instance.HasShimenTask())
                        {
                            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(11000101));
                            return;
                        }
                        BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.SPY);
                        break;
                    case 14://宝藏任务
                        BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.TREASURE_TASK);
                        break;
                    case 16://晋级赛
                        BaseManager<ActivityManager>.instance.ReqQualificationEnquiry();
                        break;
                }
                UIManager.Instance.HideUI("ui_npc_tip_panel", false);
            };
            return function;
        }
        /// <summary>
        /// The first part is the UI name and every later part a parameter: "panel:a:b" gives
        /// "panel" with {"a","b"}, and "panel:" gives {""}. Without a colon, parameters is null,
        /// which lets callers pick the plain ShowUI overload.
        /// </summary>
        public static void ParseUI(string value, out string uiName, out string[] parameters)
        {
            if (value.Contains(":"))
            {
                var array = value.Split(':');
                uiName = array[0];
                var paramList = new List<string>();
                for (int i = 1; i < array.Length; i++)
                {
                    paramList.Add(array[i]);
                }
                parameters = paramList.ToArray();
            }
            else
            {
                uiName = value;
                parameters = null;
            }
        }
        /// <summary>
        /// A pooled HUD is used at once; otherwise the prefab loads asynchronously and a copy is
        /// instantiated, so InitHud may run after LoadOver has returned.
        /// </summary>
        private void LoadHud()
        {
            GameObject go = BaseManager<ResourcePoolManager>.instance.GetGameObject("HUDNPC");
            if (go == null)
            {
                SingleInstance<ResourceManager>.Instance.LoadGameObject("HUDNPC", delegate(GameObject g)
                    {
                        if (g != null)
                        {
                            InitHud(GameObject.Instantiate(g));
                        }
                    });
            }
            else
            {
                InitHud(go);
            }
        }

        /// <summary>
        /// Returns early without a HUDNPC component, info or mesh, though m_hud is already assigned
        /// by then. If the "up" bone is not reported, the HUD is not reparented but is still named
        /// and positioned.
        /// </summary>
        private void InitHud(GameObject go)
        {
            if (go != null)
            {
                m_hud = go.GetComponent<HUDNPC>();
                if (m_hud == null || m_info == null || meshControl == null)
                    return;
                Transform top;
                // A successful lookup that yields a null transform is logged and aborts before the
                // name is set.
                if (meshControl.GetBoneByName("up", out top))
                {
                    if (top == null)
                    {
                        DebugHelper.LogError("未能获取up节点");
                        return;
                    }
                    Helper.AddChild(top, m_hud.transform);
                }
                m_hud.Name = m_info.Name;
                
                // Type 10 NPCs give the HUD to NpcInfo so later LimitTime changes reach it, and
                // show the current limit time now.
                if(m_info.Type == 10)
                {
                    m_info.SetHud(m_hud);
                    m_hud.SetMoZu(m_info.LimitTime);
                }
                // Zeroing the local position puts the HUD exactly on the bone it was added under.
                m_hud.transform.localPosition = Vector3.zero;
                // Fills the task symbols now, since a Task_Update may have fired before the HUD
                // existed.
                OnTaskChange();
            }
        }


        /// <summary>
        /// 显示poptalk
        /// </summary>
        private void ShowPopTalk()
        {
            // Resets the replay timer to twice the configured display duration, e.g. 5 s gives a
            // 10 s interval. An existing bubble is shown again; otherwise one is loaded only when
            // the text is not blank and the model is present.
            NpcDef npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(m_info.ConfigID);
            if (null == npcDef)
            {
                return;
            }
            poptalkCheckTime = npcDef.m_poptalk_duration * 2f;
            if (null != hudPopTalk)
            {
                
                hudPopTalk.Show(npcDef.m_poptalk, 0.2f);
            }
            else if (!string.IsNullOrWhiteSpace(npcDef.m_poptalk))
            {
                if(null ==meshControl)
                {
                    Debug.Log("meshControl null" + npcDef.m_name +" "+ npcDef.m_mesh);
                }
                else
                {
                    // Async load: the bubble is created once, attached to the "up" bone when that
                    // lookup succeeds, and kept in hudPopTalk for replays.
                    SingleInstance<ResourceManager>.Instance.LoadGameObject("HUDPopTalk", delegate(GameObject g)
                    {
                        if (g != null)
                        {
                            GameObject go = GameObject.Instantiate(g);
                            hudPopTalk = go.GetComponent<HUDPopTalk>();
                            if (null == meshControl)
                            {
                                Debug.Log("NPC_MeshName:" + npcDef.m_mesh);
                            }
                            Transform top;
                            if (meshControl.GetBoneByName("up", out top))
                            {
                                Helper.AddChild(top, hudPopTalk.transform);
                            }
                            if (hudPopTalk != null)
                            {
                                hudPopTalk.showDuration = npcDef.m_poptalk_duration;
                                hudPopTalk.Show(npcDef.m_poptalk, 0.2f);
                            }
                        }
                    });
                }

            }

        }

        /// <summary>
        /// 定期重新播放poptalk
        /// </summary>
        private void PopTalkCheck()
        {

            // Counts down only once a bubble exists. After the interval, the talk replays only on
            // frames where the main character is moving, on foot or mounted, and ShowPopTalk
            // resets the timer. A still character leaves the timer negative, so the replay happens
            // on the first moving frame.
            if (hudPopTalk == null)
            {
                return;
            }
            poptalkCheckTime -= Time.deltaTime;
            if (poptalkCheckTime < 0)
            {
                if (MainCharacterBase.instance.GetState() == CharacterStateType.MOVE_STATE
                    || MainCharacterBase.instance.GetState() == CharacterStateType.MOUNT_MOVE_STATE)
                {
                    ShowPopTalk();
                }
                
            }
            
        }
        /// <summary>
        /// 判别主角是否接近墨族魔军首领
        /// </summary>
        bool bMoZuPvp;//ORG 是否开启墨族PVP
        /// <summary>
        /// For type 10 NPCs, compares the character's distance with global config entry 125 each
        /// frame. bMoZuPvp makes the requests edge-triggered: with a radius of 10 and distances 12,
        /// 8, 7, 11, fight mode is requested at 8 and peace mode at 11, each only once.
        /// </summary>
        private void MoZuChiefCheck()
        {
            if (m_info == null)
                return;
            if(m_info.Type == 10)
            {
                float pvpDis =float.Parse( SingleInstance<GlobalDefManager>.instance.GetDataByID(125).m_value);

                float dis = Vector3.Distance(MainCharacterBase.instance.transform.position, transform.position);
                if (dis < pvpDis&&!bMoZuPvp)
                {
                    BaseManager<PKInfoManager>.instance.RequestPkStateChanged(PK_Model.FIGHT_MODEL);
                    bMoZuPvp = true;
                }
                else if (dis > pvpDis&&bMoZuPvp)
                {
                    BaseManager<PKInfoManager>.instance.RequestPkStateChanged(PK_Model.PEACE_MODEL);
                    bMoZuPvp = false;
                }
            }
        }
        /// <summary>
        /// Destroys the pop-talk bubble and every direct child of the NPC's transform; a HUD
        /// already detached by PoolUnInitObject is no longer a child and is not affected.
        /// </summary>
        private void OnDisable()//Npc销毁时销毁poptalk和hud
        {
            if(hudPopTalk != null)
            {
                Destroy(hudPopTalk.gameObject);
            }

            foreach (var child in transform)
            {
                GameObject.Destroy(((Transform)child).gameObject);
            }
        }
        /// <summary>
        /// Runs both per-frame checks; each one returns early when it does not apply.
        /// </summary>
        private void Update()
        {
            PopTalkCheck();
            MoZuChiefCheck();
        }
    }
}
