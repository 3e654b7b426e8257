/*
 * Shows the details of one map instance across its difficulty levels and lets the player enter or
 * sweep it. PreShow parses an id list from the first argument into idList and shows the matching
 * difficulty toggles. OnShow requests instance records and subscribes UpdateMapInstanceRecords,
 * which picks the starting difficulty once the records arrive. A toggle that turns on calls
 * OnClickChangeDifficulty with its 1-based position. That method resolves the definition, fills
 * the labels and reward list through SetInfo and SetReward, and stores selectDef. The enter and
 * sweep handlers read selectDef and wipeOutDef, so they rely on a difficulty having been chosen
 * first.
 */
using UnityEngine.UI;
using UnityEngine;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;

namespace UI
{
    public class UIMapInstanceDetailPanel : UIBase
    {
        #region 数据
        /// <summary>
        /// Assigned in the inspector. The other widgets are found by child name in OnLoaded.
        /// </summary>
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

        private MapinstanceDef selectDef;
        List<GameObject> stars = new List<GameObject>();
        /// <summary>
        /// Instance ids in difficulty order. Toggle position i (1-based) maps to idList[i - 1].
        /// </summary>
        List<int> idList = new List<int>();
        /// <summary>
        /// Team target from the second show argument. When it is positive, OnClickEnter sends a
        /// player who is not in a team to the team panel instead of entering.
        /// </summary>
        private int target = 0;

        /// <summary>
        /// Kept so OnClickChangeDifficulty can fall back to a MapinstanceDef passed directly as the
        /// first argument.
        /// </summary>
        private object[] _args;
        /// <summary>
        /// Sweep definition sharing the shown instance's id. Null hides the sweep button and makes
        /// OnClickWipeout do nothing.
        /// </summary>
        private Wipe_outDef wipeOutDef;
        #endregion

        #region 基础方法
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            this._args = _args;
            if (_args.Length >= 1)
            {
                // The first argument is expected to be a string. A single id is used as it is.
                // With two or more fields the first is skipped, so "5,101,102,103" gives idList
                // {101, 102, 103}.
                string str = _args[0] as string;
                if (_args.Length >= 2)
                {
                    // The second argument must be a boxed int for this cast.
                    target = (int)_args[1];
                }
                string[] ids = str.Split(',');
                idList.Clear();
               
                if (ids.Length == 1)
                {
                    idList.Add(int.Parse(ids[0]));
                }
                else if(ids.Length > 1)
                {
                    for (int i = 1; i < ids.Length; i++)
                    {
                        idList.Add(int.Parse(ids[i]));
                    }
                }
                
                // All toggles are hidden first so toggles from an earlier show do not stay
                // visible.
                foreach (var iter in toggleDifficulty)
                {
                    iter.gameObject.SetActive(false);
                }
                // A toggle is shown only when the id's difficulty level equals its 1-based
                // position, and level 0 shows toggle 1. For example, levels 1, 2, 3 show toggles 1
                // to 3, while levels 1, 3 show only toggle 1.
                int _index = 1;
                foreach (var iter in idList)
                {
                    var def = Util.SingleInstance.SingleInstance<MapinstanceDefManager>.Instance.GetDataByID(iter);
                    if (def.m_difficulty_level == _index)
                    {
                        toggleDifficulty[_index - 1].gameObject.SetActive(true);
                    }
                    else if (def.m_difficulty_level == 0)
                    {
                        toggleDifficulty[0].gameObject.SetActive(true);
                    }
                    _index++;
                }
            }
            else
            {
                // Without arguments only the first toggle is shown and turned on. idList is not
                // cleared in this branch.
                toggleDifficulty[0].gameObject.SetActive(true);
                toggleDifficulty[0].isOn = true;
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // The records reply arrives later through the event system. UpdateMapInstanceRecords
            // then selects the difficulty.
            BaseManager<MapInstanceData>.Instance.ReqMapInstanceRecords();
            SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceRecordsResponse>(GameEventEnum.Update_MapInstanceRecords,
                this.UpdateMapInstanceRecords);
        }

        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
            // Removes the same delegate added in OnShow, so a hidden panel stops reacting to
            // record updates.
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceRecordsResponse>(GameEventEnum.Update_MapInstanceRecords,
                this.UpdateMapInstanceRecords);
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() =>
            {
                this.HideSelf();
            });
            // Every lookup goes by child name through RecursionSearch, so renaming a child in the
            // prefab breaks that field.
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
            toggleDifficulty = transform.Find("BtnGroup").GetComponentsInChildren<Toggle>();
            int _index = 1;
            foreach (var iter in toggleDifficulty)
            {
                // Copied per iteration so each listener captures its own 1-based position rather
                // than the final counter value.
                int index = _index;
                iter.onValueChanged.AddListener((bool state) =>
                {
                    // Only the toggle turning on reacts; the one turning off is ignored.
                    if (state)
                    {
                        OnClickChangeDifficulty(index);
                    }
                });
                _index++;
            }
        }
        #endregion


        private void UpdateMapInstanceRecords(MapInstanceRecordsResponse msg)
        {
            // Counts unlocked ids without checking they are contiguous, then selects by that
            // count. With 3 ids and 1 unlocked, toggle 2 is chosen if CheckJumpNext(idList[1]) is
            // true, otherwise toggle 1. All 3 unlocked selects toggle 3, and none selects toggle
            // 1.
            int curIndex = 0;
            foreach (var iter in idList)
            {
                if(Util.BaseManager<MapInstanceData>.instance.GetUnLock(iter))
                {
                    curIndex++;
                }
            }
            if(curIndex > 0)
            {
                if (curIndex < idList.Count)//不是满级，判断是否有跳层
                {
                    bool _isJump = Util.BaseManager<MapInstanceData>.instance.CheckJumpNext(idList[curIndex]);
                    if (_isJump)
                    {
                        toggleDifficulty[curIndex].isOn = true;
                        // OnClickChangeDifficulty is also called directly because setting isOn on
                        // a toggle that is already on raises no change event. When the value does
                        // change, it runs twice.
                        OnClickChangeDifficulty(curIndex + 1);
                    }
                    else
                    {
                        toggleDifficulty[curIndex - 1].isOn = true;
                        OnClickChangeDifficulty(curIndex);
                    }
                }
                else//满级
                {
                    toggleDifficulty[idList.Count - 1].isOn = true;
                    OnClickChangeDifficulty(idList.Count);
                }
            }
            else
            {
                toggleDifficulty[0].isOn = true;
                OnClickChangeDifficulty(1);
            }
            UnityEngine.Debug.Log("当前难度：" + curIndex);
        }

        public void OnClickChangeDifficulty(int index)
        {
            MapinstanceDef def = null;
            // With one id the index is ignored. With several, idList[index - 1] is used. With
            // none, the first argument is cast to MapinstanceDef, which yields null when it is a
            // string.
            if(idList.Count == 1)
            {
                def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(idList[0]);
            }
            else if(idList.Count>0)
            {
                def = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(idList[index-1]);
            }
            else
            {
                def = _args.Length > 0 ? _args[0] as MapinstanceDef : null;
            }            
            
            // A null definition leaves the previous selection and labels unchanged.
            if (def == null)
            {
                return;
            }
            SetInfo(def);
            selectDef = def;
            // Stored for OnClickEmploy, which reads this value to decide whether helpers can join.
            BaseManager<MapInstanceData>.instance.maxPlayers = def.m_max_players;
        }

        public void SetInfo(MapinstanceDef def)
        {
            // The sweep definition is looked up by the same id as the instance. The sweep button
            // shows only when one exists.
            wipeOutDef = SingleInstance<Wipe_outDefManager>.Instance.GetDataByID(def.m_id);
            btnWipeout.gameObject.SetActive(wipeOutDef != null);
            // More than one player means text 50010351, solo means 50010352. Type 17 overrides
            // both below.
            textType.text = def.m_max_players > 1 ? Util.Helper.GetLanguage(50010351) : Util.Helper.GetLanguage(50010352);
            if (def.m_type == 17)//试炼之塔
            {
                textType.text = Util.Helper.GetLanguage(50010353);
            }
            textName.text = def.m_name + Util.BaseManager<MapInstanceData>.instance.GetDifficulty(def.m_difficulty_level);
            textOpenLevel.text = def.m_min_level.ToString();
            // A maximum of -1 means unlimited and shows text 50010354. Otherwise remaining = max +
            // extra - used, so 3 + 1 - 2 shows 2.
            if(def.m_challenge_max_count == -1)
            {
                textLeaveTime.text = Util.Helper.GetLanguage(50010354);
            }
            else
            {
                textLeaveTime.text = (def.m_challenge_max_count + Util.BaseManager<MapInstanceData>.instance.GetExtraCount(def.m_id) -
                                             Util.BaseManager<MapInstanceData>.instance.GetCount(def.m_id)).ToString();
            }

            // Equal limits show one number, for example "3". Different limits show a range, for
            // example "2-4".
            if (def.m_min_players == def.m_max_players)
            {
                textJoinNum.text = def.m_min_players.ToString() + Util.Helper.GetLanguage(50020033);
            }
            else
            {
                textJoinNum.text = def.m_min_players + "-" + def.m_max_players + Util.Helper.GetLanguage(50020033);
            }
            if (string.IsNullOrEmpty(def.m_time_limit))
            {
                textOpenObj.SetActive(false);
                textResetObj.SetActive(false);
            }
            else
            {
                // Only the first entry of the parsed limit times fills the open and reset labels.
                // A null parse hides both rows.
                TimeHelper.LimitTimeData data = TimeHelper.GetLimitTime(def.m_time_limit);
                if (data != null)
                {
                    textOpenObj.SetActive(true);
                    textResetObj.SetActive(true);
                    textOpenTime.text = data.limitTimes[0].startTime.ToString();
                    textResetTime.text = data.limitTimes[0].endTime.ToString();
                }
                else
                {
                    textOpenObj.SetActive(false);
                    textResetObj.SetActive(false);
                }
            }
            textDescribe.text = Util.Helper.GetLanguage(def.m_describe_id);
            // The exception is printed and rethrown, so it still leaves SetInfo after the labels
            // above have been updated.
            try
            {
                SetReward(def);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e);
                throw;
            }

        }

        public void SetReward(MapinstanceDef def)
        {
            // index counts rewards actually shown and is also the slot position reused by
            // InstantiateChild.
            int index = 0;
            int jobId = (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career;
            string rewardStr = def.m_main_awards;
            if(!string.IsNullOrEmpty(rewardStr))
            {
                string[] rewards = Util.Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (string reward in rewards)
                {
                    // An empty entry returns at once, skipping the hiding of leftover slots and
                    // the width resize below.
                    if (string.IsNullOrEmpty(reward))
                    {
                        return;
                    }
                    // The slot is activated before the career check. A skipped entry's slot is
                    // reused by the next entry at the same index or hidden by the loop below.
                    Transform tran = UITools.InstantiateChild(index, scrollRect.content, true);
                    tran.gameObject.SetActive(true);
                    string[] tmp = Util.Helper.SplitConfigStringByComma(reward);
                    // Each entry is job, then three item fields. Job 0 applies to every career;
                    // any other job applies only when it equals the player's career.
                    int job = int.Parse(tmp[0]);
                    if (job == 0)
                    {
                        RewardItem item = new RewardItem();
                        item.InitItem(tmp[1], tmp[2], tmp[3]);
                        tran.GetComponent<UIItemCircle>().UpdateInfo(item);
                        index++;
                    }
                    else if (job == jobId)
                    {
                        RewardItem item = new RewardItem();
                        item.InitItem(tmp[1], tmp[2], tmp[3]);
                        tran.GetComponent<UIItemCircle>().UpdateInfo(item);
                        index++;
                    }
                }
                // Hides slots left over from a previous, longer reward list.
                for (int i = index; i < scrollRect.content.childCount; i++)
                {
                    scrollRect.content.GetChild(i).gameObject.SetActive(false);
                }
                // The content width is 91 per shown item at a height of 90, so 4 rewards give 364
                // by 90.
                scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(91 * index, 90);
            }
        }
        private void OnClickEmploy()
        {
            // maxPlayers comes from the last OnClickChangeDifficulty, so a solo instance (1) shows
            // tip 50010355. A player outside a team is sent to the team panel; a player in a team
            // opens the employ panel for selectDef.
            if (BaseManager<MapInstanceData>.Instance.maxPlayers - 1 <= 0)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Util.Helper.GetLanguage(50010355));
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
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Util.Helper.GetLanguage(50010355));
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

        private void OnClickEnter()
        {
            // A positive target with no team opens the team panel with "target" and the target
            // value. Otherwise entry into selectDef is requested, which needs a difficulty to have
            // been selected.
            if (target > 0 && !BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                UIManager.Instance.ShowUI("ui_team_panel", "target", target);
            }
            else
            {
                BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(selectDef.m_id);
            }
        }

        private void OnClickRank()
        {
            // Opens the rank panel for the currently selected definition.
            UIManager.Instance.ShowUI("ui_mapinstance_rank_panel", selectDef);
        }

        private void OnClickWipeout()
        {
            if (wipeOutDef != null)
            {
                // Checks run in this order and the first failure shows its tip and stops: sweep
                // level, instance minimum level, VIP level, unlock state, remaining count.
                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level < wipeOutDef.m_level)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(60001318), wipeOutDef.m_level, textName.text));
                    return;
                }
                if (selectDef != null)
                {
                    if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level < selectDef.m_min_level)
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010131));
                        return;
                    }
                    if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.VipLevel < wipeOutDef.m_vipLevel)
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001322), wipeOutDef.m_vipLevel);
                        return;
                    }
                    if (!BaseManager<MapInstanceData>.Instance.GetUnLock(selectDef.m_id))
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001320));
                        return;
                    }
                    var record = BaseManager<MapInstanceData>.Instance.GetMapRecord(selectDef.m_id);
                    // A maximum of -1 skips the count check. Otherwise, for example, max 3 with
                    // extra 0 blocks once used reaches 3.
                    if(selectDef.m_challenge_max_count != -1 && record.count >= record.extraCount + selectDef.m_challenge_max_count)
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(8180184));
                        return;
                    }
                    // The cost's first field is the goods id and its second is the amount shown
                    // with the goods name. Confirming requests the sweep by the sweep definition's
                    // id and hides the panel.
                    string[] cost = wipeOutDef.m_costs.Split(',');
                    int id;
                    int.TryParse(cost[0], out id);
                    GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(id);
                    UITipsPanel.DoSimple(string.Format(Util.Helper.GetLanguage(60001319), cost[1] + goodsDef.m_name, textName.text), true, (bool status) => {
                        BaseManager<TasksManager>.Instance.RequestWipeOut(wipeOutDef.m_id);
                        HideSelf();
                    });
                }
            }
        }
    }
}
