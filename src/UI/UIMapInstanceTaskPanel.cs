/*
 * Details panel for one map instance chosen by the caller. PreShow takes a definition and a target
 * id as exactly two arguments, fills the panel at once and stores the definition's player cap in
 * MapInstanceData for the employ check. SetInfo writes the type label, the name with difficulty,
 * the level, challenge count, player count and description. It shows the employ button only for
 * multi-player definitions. SetReward fills up to four slots from m_awards, and the enter button
 * sends the enter request and closes the panel.
 */
using DG.Tweening;
using Game;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIMapInstanceTaskPanel : UIBase
    {
        public Button buttonClose;

        Text textType;
        Text textName;
        Text textOpenLevel;
        Text textLeaveTime;
        Text textJoinNum;
        Text textOpenTime;
        Text textResetTime;
        Text textDescribe;
        GameObject textOpenObj;
        GameObject textResetObj;
        Button btnEmploy;
        Button btnMatch;
        Button btnEnter;
        List<GameObject> stars = new List<GameObject>();

        Transform rewardTrans;
        UIItemCircle rewardItem;

        MapinstanceDef selectDef;
        /// <summary>
        /// The second PreShow argument, unboxed with an int cast, so the caller must pass a boxed
        /// int.
        /// </summary>
        private int targetid;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Any other argument count leaves the panel, selectDef and maxPlayers as they were.
            if (_args.Length == 2)
            {
                var mapDef = _args[0] as MapinstanceDef;
                targetid = (int)_args[1];
                if (mapDef != null)
                {
                    // The panel is filled right here in PreShow, with no server request to wait
                    // for.
                    SetDescribeInfo(mapDef);
                }
                selectDef = mapDef;
                // OnClickEmploy later reads this value to decide whether helpers can be employed.
                BaseManager<MapInstanceData>.instance.maxPlayers = mapDef.m_max_players;
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        /// <summary>
        /// Controls are found by child name under this transform, so the names must match the
        /// prefab; listeners are added once per load.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() => { HideSelf(); });
            textType = UITools.RecursionSearch(transform, "TextType").GetComponent<Text>();
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textOpenLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
            textLeaveTime = UITools.RecursionSearch(transform, "TextLeaveTime").GetComponent<Text>();
            textJoinNum = UITools.RecursionSearch(transform, "TextJoin").GetComponent<Text>();
            textOpenTime = UITools.RecursionSearch(transform, "TextOpenTime").GetComponent<Text>();
            textResetTime = UITools.RecursionSearch(transform, "TextReset").GetComponent<Text>();
            textDescribe = UITools.RecursionSearch(transform, "TextDescribe").GetComponent<Text>();
            rewardTrans = UITools.RecursionSearch(transform, "RewardItems");
            rewardItem = UITools.RecursionSearch(transform, "item").GetComponent<UIItemCircle>();
            textOpenObj = UITools.RecursionSearch(transform, "TextOpenTime_").gameObject;
            textResetObj = UITools.RecursionSearch(transform, "TextReset_").gameObject;
            btnEmploy = UITools.RecursionSearch(transform, "BtnEmploy").GetComponent<Button>();
            btnEmploy.onClick.AddListener(OnClickEmploy);
            btnMatch = UITools.RecursionSearch(transform, "BtnMatch").GetComponent<Button>();
            btnMatch.onClick.AddListener(OnClickMatch);
            btnEnter = UITools.RecursionSearch(transform, "BtnEnter").GetComponent<Button>();
            btnEnter.onClick.AddListener(OnClickEnter);
        }

        public void SetDescribeInfo(MapinstanceDef def)
        {
            if (def == null)
                return;

            SetInfo(def);
        }

        public void SetInfo(MapinstanceDef def)
        {
            // Multi-player dungeons are labelled first. The Sky_Tower type label applies only
            // when the player cap is 1.
            if (def.m_max_players > 1)
                textType.text = Helper.GetLanguage(50010353);
            else if (def.m_type == (int)MapInstanceType.Sky_Tower)
                textType.text = Helper.GetLanguage(50010368);
            else
            {
                textType.text = Helper.GetLanguage(50010352);
            }

            int diff_level = def.m_difficulty_level;
            string diff_name = string.Empty;
            // Difficulty 1, 2 and 3 each add a coloured, bracketed localized suffix to the name;
            // other values add nothing.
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
            // The employ button shows only when more than one player is allowed, the same
            // condition as the first type-label branch.
            if (def.m_max_players > 1)
                btnEmploy.gameObject.SetActive(true);
            else
                btnEmploy.gameObject.SetActive(false);
            // A maximum count of -1 shows a localized text instead of the number.
            if (def.m_challenge_max_count == -1)
                textLeaveTime.text = Helper.GetLanguage(50010354);
            else
                textLeaveTime.text = def.m_challenge_max_count.ToString();
            // Equal minimum and maximum show one number; otherwise a range such as "2-5" is shown
            // before the suffix.
            if (def.m_min_players == def.m_max_players)
                textJoinNum.text = def.m_min_players + Helper.GetLanguage(50020033);
            else
                textJoinNum.text = def.m_min_players + "-" + def.m_max_players + Helper.GetLanguage(50020033);
            textDescribe.text = Helper.GetLanguage(def.m_describe_id);
        }

        /// <summary>
        /// Reads m_awards: entries are split by semicolon and fields by comma, with fields 1, 2 and
        /// 3 passed to InitItem. At most four slots are filled.
        /// </summary>
        public void SetReward(MapinstanceDef def)
        {
            int j = 0;
            string rewards = def.m_awards;
            if (!String.IsNullOrEmpty(rewards))
            {
                string[] rewardData = Helper.SplitConfigStringBySemicolon(rewards);
                foreach (string entry in rewardData)
                {
                    if (j < 4)
                    {
                        Transform trans = UITools.InstantiateChild(j, rewardTrans, true);
                        trans.gameObject.SetActive(true);
                        string[] data = Helper.SplitConfigStringByComma(entry);
                        // A one-field entry ends the loop; j was not increased, so the hiding loop
                        // below hides its already activated slot.
                        if (data.Length == 1)
                            break;
                        RewardItem item = new RewardItem();
                        item.InitItem(data[1], data[2], data[3]);
                        trans.GetComponent<UIItemCircle>().UpdateInfo(item);
                        j++;
                    }
                }
                // The leftover-slot hiding is inside the non-empty check, so a null or empty
                // m_awards leaves every slot as it was.
                for (int i = j; i < rewardTrans.childCount; i++)
                {
                    rewardTrans.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        private void OnClickEmploy()
        {
            // A maxPlayers of 1 or less shows only a tip. Inside a team the employ panel opens
            // with selectDef; otherwise the team panel opens.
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

        }

        private void OnClickEnter()
        {
            // Sends the enter request for selectDef's id, then closes this panel.
            BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(selectDef.m_id);
            HideSelf();
        }

        private void OnClickRank()
        {
            UIManager.Instance.ShowUI("ui_mapinstance_rank_panel", selectDef);
        }
    }
}
