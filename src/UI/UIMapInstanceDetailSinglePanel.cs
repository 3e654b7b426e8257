/*
 * Shows the details of one map instance definition (type, name with difficulty, entry level,
 * remaining tries, player count, time window, description and rewards) and lets the player enter
 * it or request a wipe-out. PreShow stores the definition passed as its single argument, and
 * OnShow subscribes to the records-update event, which OnHide removes again. Each time records
 * arrive, UpdateMapInstanceRecords redraws every field from selectDef through SetInfo and
 * SetReward, and copies its maximum player count into MapInstanceData. OnLoaded must run before
 * any of this, since it finds all widgets by child name and wires the button handlers.
 */
using UnityEngine.UI;
using ProtoMessage;
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using UIFrameWork;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIMapInstanceDetailSinglePanel : UIBase
    {
        public Button buttonClose;
        private Text textType;
        private Text textName;
        private Text textOpenLevel;
        private Text textLeaveTime;
        private Text textJoinNum;
        private Text textOpenTime;
        private Text textResetTime;
        private Text textDescribe;
        private GameObject textOpenObj;
        private GameObject textResetObj;
        private Button btnMatch;
        private Button btnEnter;
        private Button btnWipeout;
        private Toggle[] toggleDifficulty;
        private ScrollRect scrollRect;
        private UIItemCircle rewardItem;
        /// <summary>
        /// Definition chosen by the caller through PreShow; every refresh and button handler reads
        /// it, so it must be set before the first records event arrives.
        /// </summary>
        private MapinstanceDef selectDef;
        /// <summary>
        /// Wipe-out definition that shares selectDef's id, or null when there is none; SetInfo sets
        /// it and hides the wipe-out button in the null case.
        /// </summary>
        private Wipe_outDef wipeOutDef;
        private List<GameObject> stars = new List<GameObject>();
        private readonly List<int> idList = new List<int>();
        /// <summary>
        /// Only a call with exactly one argument replaces selectDef; with any other argument count
        /// the previous definition is kept.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if(_args.Length == 1)
            {
                BaseManager<MapInstanceData>.instance.ReqMapInstanceRecords();
                selectDef = _args[0] as MapinstanceDef;
            }
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // Nothing is drawn here: the fields are filled only when the records-update event
            // reaches UpdateMapInstanceRecords after this request.
            BaseManager<MapInstanceData>.instance.ReqMapInstanceRecords();
            SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceRecordsResponse>(GameEventEnum.Update_MapInstanceRecords,  UpdateMapInstanceRecords);
        }

        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
            // Removing the handler that OnShow added stops the hidden panel from redrawing when
            // records change.
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceRecordsResponse>(GameEventEnum.Update_MapInstanceRecords, UpdateMapInstanceRecords);
        }
      
        /// <summary>
        /// buttonClose is assigned outside this method, while every other widget is found by its
        /// child name under this transform.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(()=> { HideSelf(); });
            textType = UITools.RecursionSearch(transform, "TextType").GetComponent<Text>();
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textOpenLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
            textLeaveTime = UITools.RecursionSearch(transform, "TextLeaveTime").GetComponent<Text>();
            textJoinNum = UITools.RecursionSearch(transform, "TextJoin").GetComponent<Text>();
            textOpenTime = UITools.RecursionSearch(transform, "TextOpenTime").GetComponent<Text>();
            textResetTime = UITools.RecursionSearch(transform, "TextReset").GetComponent<Text>();
            textDescribe = UITools.RecursionSearch(transform, "TextDescribe").GetComponent<Text>();
            scrollRect = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
            rewardItem = UITools.RecursionSearch(transform, "item").GetComponent<UIItemCircle>();
            textOpenObj = UITools.RecursionSearch(transform, "TextOpenTime_").gameObject;
            textResetObj = UITools.RecursionSearch(transform, "TextReset_").gameObject;
            btnMatch = UITools.RecursionSearch(transform, "BtnMatch").GetComponent<Button>();
            btnMatch.onClick.AddListener(OnClickMatch);
            btnEnter = UITools.RecursionSearch(transform, "BtnEnter").GetComponent<Button>();
            btnEnter.onClick.AddListener(OnClickEnter);
            btnWipeout = UITools.RecursionSearch(transform, "BtnWipeout").GetComponent<Button>();
            btnWipeout.onClick.AddListener(OnClickWipeout);
        }

        private void UpdateMapInstanceRecords(MapInstanceRecordsResponse msg)
        {
            SetInfo(selectDef);

            // The stored maximum is read by the robot hire rows, which cap the number of picked
            // robots at maxPlayers - 1.
            BaseManager<MapInstanceData>.instance.maxPlayers = selectDef.m_max_players;
        }
        /// <summary>
        /// Fills every text field from def and the records held in MapInstanceData, then builds the
        /// reward list; the wipe-out lookup is redone on each call.
        /// </summary>
        public void SetInfo(MapinstanceDef def)
        {
            wipeOutDef = SingleInstance<Wipe_outDefManager>.instance.GetDataByID(def.m_id);
            btnWipeout.gameObject.SetActive(wipeOutDef != null);
            // Instances that allow more than one player get one type label, single-player
            // instances the other.
            textType.text = def.m_max_players > 1 ? Helper.GetLanguage(50010351) : Helper.GetLanguage(50010352);
            int mType = def.m_difficulty_level;//副本难度
            string diff = string.Empty;
            // Levels 1 to 6 append a bracketed difficulty name to the title, for example level 2
            // gives the name followed by the level-2 text in brackets; any other value leaves the
            // name unchanged.
            switch (mType)
            {
                case 1:
                    diff = string.Format("({0})", Helper.GetLanguage(50001));
                    break;
                case 2:
                    diff = string.Format("({0})", Helper.GetLanguage(50002));
                    break;
                case 3:
                    diff = string.Format("({0})", Helper.GetLanguage(50003));
                    break;
                case 4:
                    diff = string.Format("({0})", Helper.GetLanguage(50004));
                    break;
                case 5:
                    diff = string.Format("({0})", Helper.GetLanguage(50005));
                    break;
                case 6:
                    diff = string.Format("({0})", Helper.GetLanguage(50006));
                    break;
            }
            textName.text = def.m_name + diff;
            textOpenLevel.text = def.m_min_level.ToString();
            // A maximum of -1 marks unlimited tries and shows a fixed text instead of a number.
            if(def.m_challenge_max_count == -1)
            {
                textLeaveTime.text = Helper.GetLanguage(50010354);
            }
            else
            {
                // Remaining tries = base maximum + extra count - used count; for example, a
                // maximum of 3, 1 extra and 2 used shows 1 + 3 - 2 = 2.
                textLeaveTime.text = (def.m_challenge_max_count + BaseManager<MapInstanceData>.instance.GetExtraCount(def.m_id) - BaseManager<MapInstanceData>.instance.GetCount(def.m_id)).ToString();
            }

            // Equal minimum and maximum show one number such as 1; otherwise a range such as 1-5
            // is shown. Both forms are followed by the same unit text.
            if (def.m_min_players == def.m_max_players)
            {
                textJoinNum.text = def.m_min_players + Helper.GetLanguage(50020033);
            }
            else
            {
                textJoinNum.text = def.m_min_players + "-" + def.m_max_players + Helper.GetLanguage(50020033);
            }

            // Only the first time window is shown; when GetLimitTime returns null, both the
            // open-time and reset-time rows are hidden.
            TimeHelper.LimitTimeData limitTime = TimeHelper.GetLimitTime(def.m_time_limit);
            if(limitTime != null)
            {
                textOpenObj.SetActive(true);
                textResetObj.SetActive(true);
                textOpenTime.text = limitTime.limitTimes[0].startTime.ToString();
                textResetTime.text = limitTime.limitTimes[0].endTime.ToString();
            }
            else
            {
                textOpenObj.SetActive(false);
                textResetObj.SetActive(false);
            }
            textDescribe.text = Helper.GetLanguage(def.m_describe_id);

            try
            {
                SetReward(def);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Builds the reward list from m_main_awards. Entries are separated by semicolons, and each
        /// entry is split by commas into a career filter followed by three fields for
        /// RewardItem.InitItem. A filter of 0 shows the reward to every career; any other value
        /// shows it only when it equals the main character's career. With an empty award string,
        /// the scroll content is left as it was.
        /// </summary>
        public void SetReward(MapinstanceDef def)
        {
            int index = 0;
            int career = (int)MainCharacterBase.instance.mInfo.m_career;
            string ret = def.m_main_awards;
            if (!string.IsNullOrEmpty(ret))
            {
                string[] strs = Helper.SplitConfigStringBySemicolon(ret);
                for (int i = 0; i < strs.Length; i++)
                {
                    if (string.IsNullOrEmpty(strs[i]))
                    {
                        return;
                    }

                    // The slot at position index is fetched or created and shown before the filter
                    // is checked. A filtered-out reward leaves index unchanged, so the next entry
                    // reuses the same slot.
                    Transform trans = UITools.InstantiateChild(index, scrollRect.content);
                    trans.gameObject.SetActive(true);
                    string[] s = Helper.SplitConfigStringByComma(strs[i]);
                    // s[0] must parse as an integer, and the entry needs at least four
                    // comma-separated fields.
                    int read = int.Parse(s[0]);
                    if (read == 0)
                    {
                        RewardItem newItem = new RewardItem();
                        newItem.InitItem(s[1], s[2], s[3]);
                        trans.GetComponent<UIItemCircle>().UpdateInfo(newItem);
                        index++;
                    }
                    else if (read == career)
                    {
                        RewardItem newItem = new RewardItem();
                        newItem.InitItem(s[1],s[2], s[3]);
                        trans.GetComponent<UIItemCircle>().UpdateInfo(newItem);
                        index++;
                    }
                }
                // Hides slots left over from an earlier, longer reward list, so only the index
                // shown rewards stay visible.
                for (int i = index; i < scrollRect.content.childCount; i++)
                {
                    scrollRect.content.GetChild(i).gameObject.SetActive(false);
                }
                // Content width is 91 per shown reward at a height of 90; for example, 3 rewards
                // make the content 273 by 90.
                scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(91 * index, 90);
            }
        }

        private void OnClickEmploy()
        {
            if (BaseManager<MapInstanceData>.Instance.maxPlayers - 1 <= 0)
            {
                //提示该副本不能雇佣
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010355));
                return;
            }
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                if (BaseManager<MapInstanceData>.Instance.maxPlayers - 1 > 0)
                {
                    UIManager.Instance.ShowUI("ui_mapInstance_employ_panel", selectDef);
                }
                else
                {
                    //提示该副本不能雇佣
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010355));
                }
            }
            else
            {
                UIManager.Instance.ShowUI("ui_team_panel");
            }
        }

        private void OnClickMatch()
        {
        }

        /// <summary>
        /// Sends the enter request for selectDef, then hides this panel and the activity panel
        /// without waiting for a reply.
        /// </summary>
        private void OnClickEnter()
        {
            BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(selectDef.m_id);
            HideSelf();
            UIManager.Instance.HideUI("ui_activity_panel");
        }

        private void OnClickRank()
        {
            UIManager.Instance.ShowUI("ui_mapinstance_rank_panel", selectDef);
        }

        /// <summary>
        /// Runs its checks in this order: character level against the wipe-out level, then the
        /// instance minimum level, VIP level, unlock state and remaining tries. The first failing
        /// check posts a tip and stops. Only when all checks pass does it show a confirm dialog,
        /// and the wipe-out request is sent from that dialog's callback.
        /// </summary>
        private void OnClickWipeout()
        {
            if (wipeOutDef != null)
            {
                if (MainCharacterBase.instance.mInfo.Level < wipeOutDef.m_level)
                {
                    SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(60001318), wipeOutDef.m_level, textName.text));
                    return;

                }
                if (selectDef != null)
                {
                    if (MainCharacterBase.instance.mInfo.Level < selectDef.m_min_level)
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010131));
                        return;
                    }
                    if (MainCharacterBase.instance.mInfo.VipLevel < wipeOutDef.m_vipLevel)
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent<string, int>(GameEventEnum.MoveTips, Helper.GetLanguage(60001322), wipeOutDef.m_vipLevel);
                        return;
                    }
                    if (!BaseManager<MapInstanceData>.instance.GetUnLock(selectDef.m_id))
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(60001320));
                        return;
                    }
                    MapInstanceData.MapInstanceRecord maprecord = BaseManager<MapInstanceData>.instance.GetMapRecord(selectDef.m_id);
                    // With a limit set, tries are used up once count reaches extraCount plus the
                    // maximum; for example, a maximum of 3 with 1 extra blocks at a count of 4.
                    if (selectDef.m_challenge_max_count != -1 && maprecord.count >= maprecord.extraCount + selectDef.m_challenge_max_count)
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(8180184));
                        return;
                    }
                    // m_costs is read as goods id, then amount. The id resolves the goods name,
                    // which is shown after the amount together with the record's layer in the
                    // confirmation text.
                    string[] strs = wipeOutDef.m_costs.Split(',');
                    int tid;
                    int.TryParse(strs[0], out tid);
                    GoodsDef item = SingleInstance<GoodsDefManager>.instance.GetDataByID(tid);
                    UITipsPanel.DoSimple(string.Format(Helper.GetLanguage(60001321), strs[1] + item.m_name, maprecord.layer), true, (status) =>
                    {
                        BaseManager<TasksManager>.instance.RequestWipeOut(wipeOutDef.m_id);
                        HideSelf();
                    });
                }
            }
        }
    }
}
