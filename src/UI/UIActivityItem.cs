/*
 * Drives one row of the activity list. Show looks up the row's ActivityDef by itemModelId and
 * fills the icons, tag, name, progress and reward text, then SetStatus decides which of the Go
 * button, chest or status label is visible and records curStatus. Clicks go through OnClickGO or
 * OnClickLimitGo into SetFunction, which uses GetFunctionType to split a comma-separated function
 * string into an action code and a parameter, then opens a panel, walks to an NPC, changes map or
 * picks a map-instance panel. OnShowTips either opens a map-instance panel or fills the shared
 * ActivityTips that Start finds. From OnEnable onward the row listens for ActivityItem_Update and
 * runs Show again when a message matches its own type and itemModelId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIActivityItem : MonoBehaviour, IComparable<UIActivityItem>
    {
        /// <summary>
        /// An unknown itemModelId logs and returns before any field is assigned, so the row keeps
        /// its previous item, def and click handlers. type is stored so UpdateItem can filter
        /// messages, and bDouble switches the Double label.
        /// </summary>
        public void Show(ProtoMessage.ActivityItem item, int type, bool bDouble = false)
        {
            ActivityDef def = Util.SingleInstance.SingleInstance<ActivityDefManager>.Instance.GetDataByID(item.itemModelId);
            if (def == null)
            {
                Debug.Log("activity.xlsx not existence id:" + item.itemModelId);
                return;
            }
            this.item = item;
            this.type = type;
            this.def = def;
            // Both sprite loads finish through callbacks, so the images may change after Show
            // returns; the frame sprite is chosen from def.m_quality.
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(def.m_quality), delegate (Sprite sprite)
            {
                this.iconBg.sprite = sprite;
            }, true);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, delegate (Sprite sprite)
            {
                this.icon.sprite = sprite;
            }, true);
            // Tag 0 hides the badge; any other value n uses icons[n - 1], so tag 1 shows the first
            // sprite in the icons array.
            if (item.tag == 0)
            {
                this.tag.gameObject.SetActive(false);
            }
            else
            {
                this.tag.gameObject.SetActive(true);
                this.tag.sprite = this.icons[item.tag - 1];
            }
            this.name.text = def.m_name;
            // m_number 0 shows a fixed language string instead of the counter; otherwise already 2
            // of total 5 is shown as the label followed by ": 2/5".
            if (def.m_number == 0)
            {
                this.count.text = Util.Helper.GetLanguage(50010155);
            }
            else
            {
                this.count.text = string.Format(Util.Helper.GetLanguage(50010156)+": {0}/{1}", item.already_frequency, item.total_frequency);
            }
            // m_point_award is split on commas and its third field is shown, e.g. "a,b,30" shows
            // 30.
            this.activeValue.text = string.Format(Util.Helper.GetLanguage(50010157) + ": {0}", def.m_point_award.Split(',')[2]);
            // The Go handler is set before SetStatus because SetStatus may replace it with
            // OnClickLimitGo for guild-gated entries; swapping the order would undo that
            // replacement.
            UIEventListener.Get(this.go).OnClick = new Action<GameObject>(OnClickGO);
            this.SetStatus(item.additional_status, def);
            UIEventListener.Get(this.chest).OnClick = new Action<GameObject>(OnClickChest);
            UIEventListener.Get(base.gameObject).OnClick = new Action<GameObject>(OnShowTips);
            // The row's GameObject is named after the model id, e.g. id 1005 gives
            // ActivityItem_1005.
            base.gameObject.name = string.Format("ActivityItem_{0}", item.itemModelId);
            this.textDouble.gameObject.SetActive(bDouble);
        }

        /// <summary>
        /// Sub type 1 reads m_function as a comma list of map-instance ids after the first field.
        /// The first id whose definition has type 12 or 4 opens its own panel; if none does, the
        /// generic detail panel gets the raw function string and the team target. Any other sub
        /// type shows the shared tips panel and passes OnClickGO only when the row is not
        /// level-locked.
        /// </summary>
        void OnShowTips(GameObject obj)
        {
            if (def.m_q_sub_type==1)
            {
                string[] arr = def.m_function.Split(',');
                List<int> _ids = new List<int>();
                // Starts at index 1 because field 0 is the action code that GetFunctionType reads,
                // e.g. "3,101,102" gives ids 101 and 102; int.Parse throws on a non-numeric field.
                for (int i = 1; i < arr.Length; i++)
                {
                    _ids.Add(int.Parse(arr[i]));
                }

                foreach (int id in _ids)
                {
                    var data=Util.SingleInstance.SingleInstance<MapinstanceDefManager>.instance.GetDataByID(id);
                    if (data.m_type == 12)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_skytower_panel", new object[] { data });
                        return;
                    }
                    else if (data.m_type == 4)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_detail_single_panel", new object[] { data });
                        return;
                    }
                    else
                    {
                        continue;
                    }
                }

                UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", new object[] { def.m_function, def.m_team_target });
            }
            else
            {
                at.gameObject.SetActive(true);
                if (curStatus != -1)
                {
                    at.Show(def, item, OnClickGO);
                }
                else
                {
                    at.Show(def, item, null);
                }

            }
        }

        /// <summary>
        /// Maps the server's additional_status to the row's controls: 1 shows Go, 2 shows the chest
        /// with the box icon, 3 shows a fixed label, 0 checks m_open_type, and -1 is the locked
        /// state. All three controls are hidden first so only the chosen one stays visible;
        /// afterwards the red dot on Go shows whether this activity's id is in the C_Activty
        /// red-point list.
        /// </summary>
        void SetStatus(int status, ActivityDef def)
        {
            int lv = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level;
            // A status of 0 becomes -1 when the player is below the required level, e.g. m_level
            // 30 at player level 25 gives -1, while at level 30 it stays 0.
            status = (status == 0 && def.m_level > lv) ? -1 : status;
            this.go.SetActive(false);
            this.chest.SetActive(false);
            this.statusInfo.gameObject.SetActive(false);
            // Only the Image component is switched here; whether the tag's GameObject is active
            // still comes from Show.
            this.tag.enabled = status != -1;
            // OnShowTips reads curStatus to decide whether the tips panel gets a Go callback.
            curStatus = status;
            switch (status)
            {
                case -1:
                    this.statusInfo.GetComponent<Image>().enabled = true;
                    this.statusInfo.gameObject.SetActive(true);
                    // The language string is a format that takes the required level as its
                    // argument.
                    this.statusInfo.GetChild(0).GetComponent<Text>().text = string.Format(Util.Helper.GetLanguage(50010158), def.m_level);
                    break;
                case 0:
                    this.statusInfo.GetComponent<Image>().enabled = false;
                    // m_open_type has the form "code|value". Code 1 shows Go wired to
                    // OnClickLimitGo for guild members and the date range otherwise, code 0 shows
                    // the date range, and code 2 shows nothing. A string without '|' also shows
                    // the date range, and int.Parse throws if the code part is not numeric.
                    string[] arr = def.m_open_type.Split('|');
                    if (arr.Length > 1)
                    {
                        switch (int.Parse(arr[0]))
                        {
                            case 1:
								if (Util.BaseManager<Game.GuildInfoManager>.Instance.HasJoinedGuild())
								{
									this.go.SetActive(true);
									UIEventListener.Get(this.go).OnClick = new Action<GameObject>(OnClickLimitGo);
								}
								else
								{
									this.statusInfo.gameObject.SetActive(true);
									this.statusInfo.GetChild(0).GetComponent<Text>().text = def.m_startToEnd;
								}
								break;
                            case 0:
                                this.statusInfo.gameObject.SetActive(true);
                                this.statusInfo.GetChild(0).GetComponent<Text>().text =def.m_startToEnd;
                                break;
                            case 2: break;
                        }
                    }
                    else
                    {
                        this.statusInfo.gameObject.SetActive(true);
                        this.statusInfo.GetChild(0).GetComponent<Text>().text = def.m_startToEnd;
                    }
                    break;
                case 1:
                    this.go.SetActive(true);
                    break;
                case 2:
                    this.chest.SetActive(true);
                    // m_item_award is a box id; if no box is found, a log is written and the chest
                    // keeps its current sprite.
                    BoxDef boxDef = Util.SingleInstance.SingleInstance<BoxDefManager>.Instance.GetDataByID(def.m_item_award);
                    if (boxDef != null)
                    {
                        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(boxDef.m_iconName, delegate (Sprite sprite)
                        {
                            this.chest.GetComponent<Image>().sprite = sprite;
                        }, true);
                    }
                    else
                    {
                        Debug.Log("box.xlsx not existence id:" + def.m_item_award);
                    }
                    break;
                case 3:
                    this.statusInfo.GetComponent<Image>().enabled = true;
                    this.statusInfo.gameObject.SetActive(true);
                    this.statusInfo.GetChild(0).GetComponent<Text>().text = Util.Helper.GetLanguage(50010159);
                    break;
            }

            List<RedPointsDataManager.Red> reds = null;
            bool isShow = false;
            // When there is no C_Activty entry, the red dot is left as it was. When there are
            // entries, a key equal to def.m_id as a string turns the dot on and no match turns it
            // off.
            if (Util.BaseManager<RedPointsDataManager>.Instance.RedData.TryGetValue(ProtoMessage.TrackPointType.C_Activty, out reds))
            {
                foreach (var item in reds)
                {
                    if (item.key == def.m_id.ToString())
                    {
                        isShow = true;
                        break;
                    }
                }
                // Expects a child named Red under Go.
                go.transform.Find("Red").gameObject.SetActive(isShow);
            }
        }

        void OnClickChest(GameObject obj)
        {
            // The row changes nothing itself here; it refreshes through UpdateItem if an
            // ActivityItem_Update for it arrives.
            Util.BaseManager<ActivityData>.Instance.SendActivityOpenChest(true, item.itemModelId);
        }

        void OnClickLimitGo(GameObject obj)
        {
            // Runs the part of m_open_type after '|' as a function string, e.g. "1|2,1001" runs
            // "2,1001", a transfer to map 1001.
            this.SetFunction(def.m_open_type.Split('|')[1]);
        }

        /// <summary>
        /// The checks run in order and the first that applies ends the click: an activity with a
        /// team target opens the team panel with that target when the player has no team, model
        /// 1005 at full frequency shows a move tip, and model 1007 without a guild opens the guild
        /// panel with argument 2. Otherwise m_function is run.
        /// </summary>
        void OnClickGO(GameObject obj)
        {
            if (def.m_team_target != 0 && !Util.BaseManager<Game.TeamInfoManager>.instance.HasJoinedTeam())
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_team_panel", new object[] { "target", def.m_team_target }); return;
            }
            if (item.itemModelId == 1005 && item.already_frequency == item.total_frequency)
            {
                Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010160));
                return;
            }
            if (item.itemModelId == 1007 && !Util.BaseManager<Game.GuildInfoManager>.instance.HasJoinedGuild())
            {
                UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", new object[] { 2 });
                return;
            }

            this.SetFunction(def.m_function);
        }

        /// <summary>
        /// Dispatches on the action code from GetFunctionType: 0 opens a UI, 1 goes to an NPC, 2
        /// changes map, and 3 picks a map-instance panel. -1 from a malformed string, or any other
        /// code, does nothing.
        /// </summary>
        void SetFunction(string function)
        {
            string parameter;
            switch (this.GetFunctionType(function, out parameter))
            {
                case 0:
                    string uiType;
                    string[] uiparmeter;
                    // ParseUI splits the parameter into a panel name and optional arguments; when
                    // there are arguments, the panel opens with them directly.
                    Game.NPC.ParseUI(parameter, out uiType, out uiparmeter);
                    if (uiparmeter != null)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI(uiType, uiparmeter);
                    }
                    else
                    {
                        // When the task manager returns a list for the offer-task panel, that
                        // panel is never opened. With at least one task, the activity panel hides
                        // and auto-tasking starts on the first task's ConfigID.
                        if (uiType == "ui_offerTask_panel")
                        {
                            var taskList = Util.BaseManager<Game.TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.OFFERREWARD);
                            if (taskList != null)
                            {
                                //有悬赏直接自动任务
                                if (taskList.Count > 0)
                                {
                                    UIFrameWork.UIManager.Instance.HideUI("ui_activity_panel", false);
                                    AI.MainCharacterAIHelper.instance.AIRecoverNone(0);
                                    AI.MainCharacterAIHelper.instance.AutoTaskOn(taskList[0].ConfigID);
                                }

                                return;
                            }
                        }
                        UIFrameWork.UIManager.Instance.ShowUI(uiType);
                    }
                    break;
                case 1:
                    int npcID;
                    // A non-numeric parameter does nothing; otherwise the activity panel hides
                    // before any pathing starts.
                    if (int.TryParse(parameter, out npcID))
                    {
                        UIFrameWork.UIManager.Instance.HideUI("ui_activity_panel", false);
                        //帮派打坐
                        if (npcID == 103013)
                        {
                            // For these two NPC ids, a non-null sub-task list skips the NPC search
                            // and starts auto-tasking only if a task exists; a null list falls
                            // through to FindNpc.
                            var taskList = Util.BaseManager<Game.TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.HANGBANG);
                            if (taskList != null)
                            {
                                if (taskList.Count > 0)
                                {
                                    AI.MainCharacterAIHelper.instance.AutoTaskOn(taskList[0].ConfigID);
                                }

                                return;
                            }
                        }
                        else if (npcID == 107001)//自动门派任务
                        {
                            var taskList = Util.BaseManager<Game.TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.GUILD);
                            if (taskList != null)
                            {
                                if(taskList.Count>0)
                                {
                                    AI.MainCharacterAIHelper.instance.AutoTaskOn(taskList[0].ConfigID);
                                }
                              
                                return;
                            }
                        }
                        AI.MainCharacterAIHelper.instance.AIRecoverNone(1);
                        // When FindNpc reaches the NPC, its callback makes the NPC with that
                        // config id the global selection and opens its tip panel; if no such NPC
                        // is found, SelectCharacter is left null and nothing opens.
                        AI.MainCharacterAIHelper.instance.FindNpc(npcID, 3f, delegate ()
                        {
                            Game.GameGlobalData.instance.SelectCharacter = Util.BaseManager<Game.CharacterManager>.instance.GetNPCByConfigID(npcID);
                            if (Game.GameGlobalData.instance.SelectCharacter != null)
                            {
                                UIFrameWork.UIManager.Instance.ShowUI("ui_npc_tip_panel", new object[] { Game.GameGlobalData.instance.SelectCharacter });
                            }
                        }, null, false);
                    }
                    break;
                case 2:
                    int mapId;
                    // A numeric parameter, e.g. from "2,1001", requests a transfer to map 1001
                    // after resetting the AI state.
                    if (int.TryParse(parameter, out mapId))
                    {
                        AI.MainCharacterAIHelper.instance.AIRecoverNone(0);
                        Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.RequestTransfertoMap(mapId);
                    }
                    break;
                case 3:
                    // Uses the same id scan as OnShowTips on the full function string, but here a
                    // missing map-instance definition logs and stops instead of continuing.
                    string[] arr = function.Split(',');
                    List<int> _ids = new List<int>();
                    for (int i = 1; i < arr.Length; i++)
                    {
                        _ids.Add(int.Parse(arr[i]));
                    }

                    foreach (int id in _ids)
                    {
                        var data = Util.SingleInstance.SingleInstance<MapinstanceDefManager>.instance.GetDataByID(id);
                        if (data == null)
                        {
                            UnityEngine.Debug.Log("找不到副本ID" + id);
                            return;
                        }
                        if (data.m_type == 12)
                        {
                            UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_skytower_panel", new object[] { data });
                            return;
                        }
                        else if (data.m_type == 4)
                        {
                            UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_detail_single_panel", new object[] { data });
                            return;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    UIFrameWork.UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", new object[] { function, def.m_team_target });
                    break;
            }

        }

        /// <summary>
        /// Returns field 0 as the action code and field 1 as the parameter, ignoring any later
        /// fields. Fewer than two fields or a non-numeric code logs and returns -1 with the whole
        /// string as the parameter, e.g. "2,1001" gives 2 and "1001", while "abc" gives -1 and
        /// "abc".
        /// </summary>
        int GetFunctionType(string function, out string parameter)
        {
            string[] strs = function.Split(',');
            int type;
            if (strs.Length < 2 || !int.TryParse(strs[0], out type))
            {
                Debug.Log("activity.xlsx [前往按钮点击功能]字段配置错误!!!");
                parameter = function;
                return -1;
            }
            parameter = strs[1];
            return type;
        }

        /// <summary>
        /// Always 0, so CompareTo reports every pair of rows as equal.
        /// </summary>
        public int SortWeight
        {
            get
            {
                return 0;
            }
        }

        public int CompareTo(UIActivityItem item)
        {
            return this.SortWeight.CompareTo(item.SortWeight);
        }
        /// <summary>
        /// Tag sprites assigned on the component, indexed by item.tag - 1 in Show.
        /// </summary>
        public Sprite[] icons;
        Image iconBg;
        Image icon;
        Image tag;
        Text name;
        Text count;
        Text activeValue;
        GameObject go;
        GameObject chest;
        Transform statusInfo;
        /// <summary>
        /// Set by Show and read by every click handler, so the row must have been shown before it
        /// is clicked.
        /// </summary>
        ProtoMessage.ActivityItem item;
        ActivityDef def;
        ActivityTips at;
        /// <summary>
        /// The list type passed to Show; UpdateItem compares it with the message type.
        /// </summary>
        int type;

        /// <summary>
        /// Caches child widgets by name once; Show and SetStatus use these references without
        /// looking them up again.
        /// </summary>
        void Awake()
        {
            iconBg = UITools.RecursionSearch(base.transform, "IconBg").GetComponent<Image>();
            icon = UITools.RecursionSearch(base.transform, "Icon").GetComponent<Image>();
            tag = UITools.RecursionSearch(base.transform, "Tag").GetComponent<Image>();
            name = UITools.RecursionSearch(base.transform, "Name").GetComponent<Text>();
            count = UITools.RecursionSearch(base.transform, "Count").GetComponent<Text>();
            activeValue = UITools.RecursionSearch(base.transform, "ActiveValue").GetComponent<Text>();
            go = UITools.RecursionSearch(base.transform, "Go").gameObject;
            chest = UITools.RecursionSearch(base.transform, "Chest").gameObject;
            statusInfo = UITools.RecursionSearch(base.transform, "StatusInfo");
            textDouble = UITools.RecursionSearch(base.transform, "Double").GetComponent<Text>();
        }

        void Start()
        {
            // The shared tips component is found by searching from the fourth ancestor of the row.
            at = UITools.RecursionSearch(transform.parent.parent.parent.parent, "ActivityTips").GetComponent<ActivityTips>();
        }

        void OnEnable()
        {
            // Subscribes on each enable; the matching removal is in OnDestroy.
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ActivityResponse>(Game.GameEventEnum.ActivityItem_Update, UpdateItem);
        }

        void OnDestroy()
        {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ActivityResponse>(Game.GameEventEnum.ActivityItem_Update, UpdateItem);
        }

        /// <summary>
        /// The double marker is decided per message: it is on when the updated item's id equals
        /// doubleMark. Only a message with the same list type and model id refreshes this row, so
        /// an update for id 1005 in type 1 leaves a type 2 row alone.
        /// </summary>
        void UpdateItem(ProtoMessage.ActivityResponse msg)
        {
            bool bDouble = false;
            if (msg.Activity.itemModelId == msg.doubleMark)
            {
                bDouble = true;
            }
            if (msg.type == this.type && msg.Activity.itemModelId == item.itemModelId)
            {
                this.Show(msg.Activity, msg.type,bDouble);
            }
        }

        /// <summary>
        /// Status after the level check in SetStatus; -1 means level-locked.
        /// </summary>
        private int curStatus;
        private Text textDouble;
    }
}
