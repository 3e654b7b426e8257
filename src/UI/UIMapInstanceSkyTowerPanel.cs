/*
 * Details panel for a layered map instance. PreShow stores the definition passed as the only
 * argument, requests the instance records and subscribes to their update event; the panel is
 * filled only when that response arrives. SetInfo lists one row per layer around the player's
 * current layer, then writes the definition's name, difficulty, limits and open times. SetReward
 * then fills up to four reward slots. The buttons open the employ, team and rank panels or request
 * entry, and the employ check relies on the maxPlayers value stored in MapInstanceData when the
 * records arrive. OnHide removes the listener that PreShow adds.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using static Util.TimeHelper;

namespace UI
{
    public class UIMapInstanceSkyTowerPanel : UIBase
    {
        public Button buttonClose;

        Text textName;
        Text textOpenLevel;
        Text textLeaveTime;
        Text textJoinNum;
        Text textOpenTime;
        Text textResetTime;
        Text textDescribe;
        Text textLayer;
        GameObject textOpenObj;
        GameObject textResetObj;
        Button btnEmploy;
        Button btnMatch;
        Button btnEnter;
        Button btnRank;
        ScrollRect listView;
        List<GameObject> stars = new List<GameObject>();

        Transform rewardTrans;
        UIItemCircle rewardItem;

        /// <summary>
        /// The definition passed to PreShow; the records callback and the employ, enter and rank
        /// handlers read it.
        /// </summary>
        MapinstanceDef selectDef;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Nothing is requested or subscribed unless exactly one argument is passed, and
            // selectDef then keeps its earlier value.
            if (_args.Length == 1)
            {
                BaseManager<MapInstanceData>.instance.ReqMapInstanceRecords();
                SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceRecordsResponse>(GameEventEnum.Update_MapInstanceRecords, UpdateMapInstanceRecords);
                selectDef = _args[0] as MapinstanceDef;
            }
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }
        public override void OnHide(UIBase _pre_ui)
        {
            base.OnHide(_pre_ui);
            // Pairs with the AddEvent in PreShow, so the records callback stops running once the
            // panel is hidden.
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceRecordsResponse>(GameEventEnum.Update_MapInstanceRecords, UpdateMapInstanceRecords);
        }
        /// <summary>
        /// Controls are found by child name anywhere under this transform, so the names must match
        /// the prefab's objects. Button listeners are added here once per load, not on each show.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() => { HideSelf(); });
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textOpenLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
            textLeaveTime = UITools.RecursionSearch(transform, "TextLeaveTime").GetComponent<Text>();
            textJoinNum = UITools.RecursionSearch(transform, "TextJoin").GetComponent<Text>();
            textOpenTime = UITools.RecursionSearch(transform, "TextOpenTime").GetComponent<Text>();
            textResetTime = UITools.RecursionSearch(transform, "TextReset").GetComponent<Text>();
            textDescribe = UITools.RecursionSearch(transform, "TextDescribe").GetComponent<Text>();
            textLayer = UITools.RecursionSearch(transform, "TextLayer").GetComponent<Text>();
            rewardTrans = UITools.RecursionSearch(transform, "RewardItems");
            rewardItem = UITools.RecursionSearch(transform, "item").GetComponent<UIItemCircle>();
            textOpenObj = UITools.RecursionSearch(transform, "TextOpenTime_").gameObject;
            textResetObj = UITools.RecursionSearch(transform, "TextReset_").gameObject;
            listView = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
            btnEmploy = UITools.RecursionSearch(transform, "BtnEmploy").GetComponent<Button>();
            btnEmploy.onClick.AddListener(OnClickEmploy);
            btnMatch = UITools.RecursionSearch(transform, "BtnMatch").GetComponent<Button>();
            btnMatch.onClick.AddListener(OnClickMatch);
            btnEnter = UITools.RecursionSearch(transform, "BtnEnter").GetComponent<Button>();
            btnEnter.onClick.AddListener(OnClickEnter);
            btnRank = UITools.RecursionSearch(transform, "BtnRank").GetComponent<Button>();
            btnRank.onClick.AddListener(OnClickRank);

        }
        /// <summary>
        /// Runs on the records response, so the display is built only after the records have been
        /// requested and answered. It also stores the definition's player cap for OnClickEmploy.
        /// </summary>
        void UpdateMapInstanceRecords(MapInstanceRecordsResponse msg)
        {
            if (selectDef != null)
                SetDescribeInfo(selectDef);
            BaseManager<MapInstanceData>.instance.maxPlayers = selectDef.m_max_players;
        }
        public void SetDescribeInfo(MapinstanceDef def)
        {
            if (def == null)
                return;
            SetInfo(def);
        }

        public void SetInfo(MapinstanceDef def)
        {
            // The current layer for this definition decides how many layer rows are listed and is
            // also shown in textLayer.
            int curLayer = BaseManager<MapInstanceData>.Instance.GetCurLayer(def.m_id);
            var dic = SingleInstance<Mapinstance_layerDefManager>.instance.data;
            List<int> layerList = new List<int>();
            // Below layer 4 the list is always layers 0 to 3. From layer 4 up it holds every index
            // from 0 to curLayer, capped by the number of layer definitions. For example, curLayer
            // 6 with 10 definitions gives 0..6 (seven rows), while 5 definitions give 0..4.
            if (curLayer < 4)
            {
                layerList.Add(0);
                layerList.Add(1);
                layerList.Add(2);
                layerList.Add(3);
            }
            else
            {
                int index = 0;
                foreach (var item in dic)
                {
                    if (index <= curLayer)
                    {
                        layerList.Add(index);
                    }
                    index++;
                }
            }
            int i = 0;
            foreach (var item in layerList)
            {
                // Row objects under the scroll content are reused by index, and each row is given
                // its layer index and the current layer.
                Transform trans = UITools.InstantiateChild(i, listView.content, true);
                trans.gameObject.SetActive(true);
                trans.GetComponent<UIMapInstanceSkyTowerItem>().UpdateItem(item, curLayer);
                i++;
            }
            // Rows left over from a longer earlier list are hidden.
            for (int j = i; j < listView.content.childCount; j++)
            {
                listView.content.GetChild(j).gameObject.SetActive(false);
            }
            if (layerList.Count > 0)
            {
                GridLayoutGroup gridLayout = listView.content.GetComponent<GridLayoutGroup>();
                // Content height is 101 per row (four rows give 404) and the width is kept, so the
                // scroll range matches the list length.
                gridLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(gridLayout.GetComponent<RectTransform>().sizeDelta.x, 101 * layerList.Count);
            }
            GridLayoutGroup layout = listView.content.GetComponent<GridLayoutGroup>();
            // Turning the grid off and on makes it place the rows again.
            layout.enabled = false;
            layout.enabled = true;

            //难度等级转换
            int diff_level = def.m_difficulty_level;
            string diff_name = string.Empty;
            // Difficulty 1, 2 and 3 each add a coloured, bracketed localized suffix to the name;
            // any other value adds nothing.
            switch (diff_level)
            {
                case 1:
                    diff_name = string.Format("<color=#2AD12FFF>{0}</color>", "(" + Helper.GetLanguage(830) + ")");
                    break;
                case 2:
                    diff_name = string.Format("<color=#CC0099FF>{0}</color>", "(" + Helper.GetLanguage(831) + ")");
                    break;
                case 3:
                    diff_name = string.Format("<color=#FAA21CFF>{0}</color>", "(" + Helper.GetLanguage(832) + ")");
                    break;
            }

            textName.text = def.m_name + diff_name;
            textOpenLevel.text = def.m_min_level.ToString();
            // A maximum count of -1 shows a localized text instead of a number.
            if (def.m_challenge_max_count == -1)
                textLeaveTime.text = Helper.GetLanguage(50010354);
            else
                textLeaveTime.text = def.m_challenge_max_count.ToString();
            // Equal minimum and maximum show a single number, so 1 and 1 give "1" plus the suffix;
            // otherwise a range such as "2-5" is shown.
            if (def.m_min_players == def.m_max_players)
                textJoinNum.text = def.m_min_players + Helper.GetLanguage(50020033);
            else
                textJoinNum.text = def.m_min_players + "-" + def.m_max_players + Helper.GetLanguage(50020033);
            // GetLimitTime comes from the static TimeHelper import. A null result hides both time
            // rows; otherwise only the first limit entry's start and end are shown.
            LimitTimeData time = GetLimitTime(def.m_time_limit);
            if (time != null)
            {
                textOpenObj.SetActive(true);
                textResetObj.SetActive(true);
                textOpenTime.text = time.limitTimes[0].startTime + "";
                textResetTime.text = time.limitTimes[0].endTime + "";
            }
            else
            {
                textOpenObj.SetActive(false);
                textResetObj.SetActive(false);
            }
            textLayer.text = curLayer + Helper.GetLanguage(50010367);
            textDescribe.text = Helper.GetLanguage(def.m_describe_id);

            SetReward(def);
        }

        /// <summary>
        /// Reads m_main_awards: entries are split by semicolon and fields by comma. Fields 1, 2 and
        /// 3 go to InitItem and field 0 is not read, so each entry needs at least four fields.
        /// </summary>
        public void SetReward(MapinstanceDef def)
        {
            int j = 0;
            string rewards = def.m_main_awards;
            if (!String.IsNullOrEmpty(rewards))
            {
                string[] rewardData = Helper.SplitConfigStringBySemicolon(rewards);
                foreach (string entry in rewardData)
                {
                    // At most four slots are filled; later entries are passed over without ending
                    // the loop.
                    if (j < 4)
                    {
                        Transform trans = UITools.InstantiateChild(j, rewardTrans, true);
                        trans.gameObject.SetActive(true);
                        string[] data = Helper.SplitConfigStringByComma(entry);
                        // A one-field entry ends the loop. Its slot was already activated but j
                        // was not increased, so the loop below hides that slot again.
                        if (data.Length == 1)
                            break;
                        RewardItem item = new RewardItem();
                        item.InitItem(data[1], data[2], data[3]);
                        trans.GetComponent<UIItemCircle>().UpdateInfo(item);
                        j++;
                    }
                }
            }
            // Slots past the shown rewards are hidden, all of them when rewards is empty, so an
            // earlier dungeon's rewards do not stay.
            for (int i = j; i < rewardTrans.childCount; i++)
            {
                rewardTrans.GetChild(i).gameObject.SetActive(false);
            }
        }

        private void OnClickEmploy()
        {
            // A maxPlayers of 1 or less means no helpers can join, so only a tip is shown. Inside
            // a team the employ panel opens with selectDef; outside a team the team panel opens
            // instead. maxPlayers holds whatever UpdateMapInstanceRecords last stored.
            if (BaseManager<MapInstanceData>.Instance.maxPlayers - 1 <= 0)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010355));
                return;
            }
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                if (BaseManager<MapInstanceData>.Instance.maxPlayers - 1 > 0)
                    UIManager.Instance.ShowUI("ui_mapInstance_employ_panel", selectDef);
                else
                    SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010355));
            }
            else
            {
                UIManager.Instance.ShowUI("ui_team_panel");
            }
        }

        private void OnClickMatch()
        {
            UIManager.Instance.ShowUI("ui_team_panel");
        }

        private void OnClickEnter()
        {
            // Sends the enter request for selectDef's id; this panel stays open.
            BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(selectDef.m_id);
        }

        private void OnClickRank()
        {
            UIManager.Instance.ShowUI("ui_mapinstance_rank_panel", selectDef);
        }

        public class TowerLayerInfo
        {
            public LayerInfo info;
            public bool IsLock;
            public bool IsPass;
        }
    }
}
