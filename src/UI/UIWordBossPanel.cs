/*
 * World-boss list panel. On enable it requests boss info and listens for the update event; the
 * handler rebuilds a per-boss state table and calls SetBossInfo. SetBossInfo fills one toggle row
 * per configured boss and picks a default row from the player's level. OnClickBossItem then shows
 * that boss's map, level range, refresh time, rewards, killer and model. The selected definition
 * id in selectid drives the go-kill teleport and the detail popup, which also receives the last
 * response. OnDisable unsubscribes and clears selectid.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using System.Linq;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// Per-boss server state copied from one entry of the response and keyed in wordBossInfo by
    /// bossId.
    /// </summary>
    public class WorldBossInfo
    {
        public int bossId;
        public int state;
        /// <summary>
        /// Killer name with a localized line suffix, or empty when the entry had no killer list.
        /// </summary>
        public string killPlayerName;
        public int killNum;
        public int lineNum;
    }

    public class UIWordBossPanel:MonoBehaviour
    {
        public Button buttonClose;
        private Button btnGoKill;
        private Button btnDetail;

        private Text textMapName;
        private Text textTime;
        private Text textLevel;
        private Text textbossName;
        private Text textKillerName;
        private WorldBossItem bossItem;

        private Transform joinTran;
        private Transform rankTran;
        private Transform detailRankTran;
        private Transform modelTran;

        private UIItemCircle[] joinRewardList;
        private UIItemCircle[] rankRewardList;
        private WorldBossRankItem[] bossRankList;

        private Text textMyRank;
        private Text textMyFight;

        /// <summary>
        /// All world-boss definitions, taken from the definition manager in Awake; SetBossInfo
        /// builds one row per entry in enumeration order.
        /// </summary>
        private Dictionary<int, World_bossDef> wordBossData = new Dictionary<int, World_bossDef>();

        /// <summary>
        /// Filled by UpdateWorlBossInfo and looked up with a definition's m_boss_id. A row for a
        /// boss missing from the response keeps its previous item state.
        /// </summary>
        private Dictionary<int, WorldBossInfo> wordBossInfo = new Dictionary<int, WorldBossInfo>();
        /// <summary>
        /// Last response received, handed on to the detail popup.
        /// </summary>
        private WorldBossInfoResponse bossInfoMsg;

        /// <summary>
        /// World-boss definition id of the selected row; 0 means none, which makes OnClickGoKill do
        /// nothing.
        /// </summary>
        private int selectid = 0;
        private int selectBossid = 0;
        private bool isHaveRankInfo = false;
        public string m_enterEndTime = string.Empty;
        /// <summary>
        /// Guards Init so control lookups and click listeners are set up once, even when Init is
        /// called again.
        /// </summary>
        bool bInit = false;

        private void Awake()
        {
            wordBossData = Util.SingleInstance.SingleInstance<World_bossDefManager>.instance.data;
            // Awake runs before OnEnable, so the controls are found before the first info request
            // goes out.
            Init();
        }

        private void OnEnable()
        {
            // The list is built only when the WorldBoss_Update event delivers a response, not by
            // this call directly.
            Util.BaseManager<MapInstanceData>.instance.ReqWorldBossInfo();
            GameEventManager.Instance.AddEvent<WorldBossInfoResponse>(GameEventEnum.WorldBoss_Update, UpdateWorlBossInfo);

        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent<WorldBossInfoResponse>(GameEventEnum.WorldBoss_Update, UpdateWorlBossInfo);
            // Cleared so the first OnClickBossItem after re-enabling is not swallowed by its
            // same-id early return.
            selectid = 0;
        }

        public void Init()
        {
            if (bInit)
                return;
            bInit = true;
            var detailPanel = this.transform.Find("DetailPanel");
            this.btnDetail = detailPanel.Find("ButtonDetail").GetComponent<Button>();

            this.textMyRank = detailPanel.Find("MyRankItem/TextRank").GetComponent<Text>();
            this.textMyFight = detailPanel.Find("MyRankItem/TextFight").GetComponent<Text>(); 
            this.detailRankTran = detailPanel.Find("RankContent");
            // Rank rows are collected once here; SetPlayerRank only shows, hides and updates these
            // and never creates new ones.
            this.bossRankList = this.detailRankTran.GetComponentsInChildren<WorldBossRankItem>();

            this.btnGoKill = this.transform.Find("ButtonGoKill").GetComponent<Button>();
            this.bossItem = this.transform.Find("BossItem").GetComponent<WorldBossItem>();
            this.textMapName = this.transform.Find("TextMap").GetComponent<Text>();
            this.textTime = this.transform.Find("TextTime").GetComponent<Text>();
            this.textLevel = this.transform.Find("Textlevel").GetComponent<Text>();
            this.textKillerName = this.transform.Find("TextName").GetComponent<Text>();
            this.textbossName = this.transform.Find("BgTitle/TextBossName").GetComponent<Text>();
            modelTran = this.transform.Find("UIModel");

            this.joinTran = this.transform.Find("RewardJoin");
            this.rankTran = this.transform.Find("RewardRank");
            // Reward slots are in child order; SetJoinReward and SetRankReward address them by the
            // same index as the reward entries.
            this.joinRewardList = this.joinTran.GetComponentsInChildren<UIItemCircle>();
            this.rankRewardList = this.rankTran.GetComponentsInChildren<UIItemCircle>();
            this.btnGoKill.onClick.AddListener(OnClickGoKill);
            this.btnDetail.onClick.AddListener(OnClickDetail);
        }

        /// <summary>
        /// Activation change runs OnEnable or OnDisable, so showing sends a new request and
        /// subscribes, and hiding unsubscribes.
        /// </summary>
        public void Show(bool bshow)
        {
            this.gameObject.SetActive(bshow);
        }

        private void UpdateWorlBossInfo(WorldBossInfoResponse msg)
        {
            // The table is cleared first; a response with a null boss list returns before
            // SetBossInfo, so the rows are not redrawn but bossInfoMsg is replaced.
            wordBossInfo.Clear();
            bossInfoMsg = msg;
            if (msg.boss == null)
                return;
            // The detail popup opens only when at least one boss has killer entries; otherwise
            // OnClickDetail shows a tip.
            isHaveRankInfo = msg.boss.Exists(b => b.killerInfo.Count > 0);
            foreach (var info in msg.boss)
            {
                var item = new WorldBossInfo();
                item.bossId = info.bossId;
                item.state = info.state;
                item.killNum = info.killNum;
                item.lineNum = info.lineNum;
                if (info.killerInfo != null)
                {
                    // With one killer entry the first is shown; with two or more the second is
                    // shown. The localized format receives that entry's line number.
                    if (info.killerInfo.Count == 1)
                    {
                        item.killPlayerName = info.killerInfo[0].killPlayerName + "  " + string.Format(Util.Helper.GetLanguage(1350202), info.killerInfo[0].line);
                    }
                    else if (info.killerInfo.Count > 1)
                    {
                        item.killPlayerName = info.killerInfo[1].killPlayerName + "  " + string.Format(Util.Helper.GetLanguage(1350202), info.killerInfo[1].line);
                    }
                }
                else
                {
                    item.killPlayerName = string.Empty;
                }

                // Duplicate boss ids keep the first entry.
                if (!wordBossInfo.ContainsKey(item.bossId))
                {
                    wordBossInfo.Add(item.bossId, item);
                }
            }
            SetBossInfo();
        }
           
        private void OnClickGoKill()
        {
            if (selectid > 0)
            {
                var bossDef = Util.SingleInstance.SingleInstance<World_bossDefManager>.instance.GetDataByID(selectid);
                // Teleports only when the player meets the minimum level. The definition id is
                // passed as the map id, the same id OnClickBossItem uses for the map name.
                if (CheckBossCanKill(selectid))
                {
                    Util.SingleInstance.SingleInstance<SceneManager>.instance.RequestTransfertoMap(bossDef.m_id);
                }
                else
                {
                    // Below the minimum level a tip is shown instead of teleporting.
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010131));
                }
            }
        }

        private void OnClickDetail()
        {
            if (isHaveRankInfo)
            {
                if (bossInfoMsg != null)
                {
                    // The popup's PreShow expects exactly these two arguments: the response and
                    // the selected definition id.
                    UIFrameWork.UIManager.Instance.ShowUI("ui_world_boss_detail_panel", bossInfoMsg, selectid);
                }
            }
            else
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Util.Helper.GetLanguage(50010132));
            }
        }

        public void SetBossInfo()
        {
            List<World_bossDef> list = new List<World_bossDef>();
            foreach (var item in wordBossData)
            {
                list.Add(item.Value);
            }
            // index counts the bosses whose maximum level the player has reached and becomes the
            // default row. With maxima 30, 50 and 70 and level 55, index is 2. With level 80 it is
            // 3, equal to the count, so it is stepped back to 2, the last row.
            int index = 0;
            int myLevel = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            foreach (var item in list)
            {

                if (myLevel >= item.m_max_leve)
                {
                    index++;
                }
            }
            if (index == list.Count)
                index--;
            Transform groupTran = this.bossItem.GetComponent<Toggle>().group.gameObject.transform;
            int existCount = groupTran.childCount;
            // With more definitions than rows, existing rows are reused and the template is cloned
            // for the rest. Otherwise the first rows are refreshed and the surplus is hidden, not
            // destroyed, so it can be reused later.
            if (wordBossData.Count > existCount)
            {
                for (int i = 0; i < wordBossData.Count; i++)
                {
                    if (i < existCount)
                    {
                        SetBossItem(groupTran.transform.GetChild(i), list[i]);
                    }
                    else
                    {
                        var go = GameObject.Instantiate(this.bossItem.gameObject);
                        go.SetActive(true);
                        go.transform.SetParent(groupTran.transform);
                        go.transform.localScale = new Vector3(1f, 1f, 1f);
                        SetBossItem(go.transform, list[i]);
                    }
                }
            }
            else
            {
                for (int i = 0; i < groupTran.transform.childCount; i++)
                {
                    if (i < wordBossData.Count)
                    {
                        SetBossItem(groupTran.transform.GetChild(i), list[i]);
                    }
                    else
                    {
                        groupTran.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
            // Setting isOn fires the row's listener, which calls OnClickBossItem. The explicit
            // call afterwards then returns early on the same id, or does the work if the listener
            // did not run. Height is 120 per boss, so 5 bosses give 600.
            if (list.Count > 0 && index < list.Count && index >= 0)
            {
                var grid = groupTran.GetComponent<GridLayoutGroup>();
                groupTran.transform.GetChild(index).GetComponent<Toggle>().isOn = true;
                grid.GetComponent<RectTransform>().sizeDelta = new Vector2(grid.GetComponent<RectTransform>().sizeDelta.x, 120 * list.Count);
                OnClickBossItem(list[index]);
            }
        }

        private void OnClickBossItem(World_bossDef def)
        {
            // Reselecting the current row does nothing.
            if (selectid == def.m_id)
                return;
            WorldBossInfo worldbossinfo = null;
            // With no server entry for the boss, the killer text keeps whatever the previous
            // selection showed.
            if (wordBossInfo.TryGetValue(def.m_boss_id, out worldbossinfo))
            {
                this.textKillerName.text = worldbossinfo.killPlayerName;
            }
            this.selectid = def.m_id;
            this.selectBossid = def.m_boss_id;
            this.textMapName.text = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(def.m_id).m_name;
            this.textLevel.text = string.Format("{0}-{1}" + Util.Helper.GetLanguage(50020002), def.m_min_level,def.m_max_leve);
            this.SetJoinReward(def);
            MonsterDef monsterdef = Util.SingleInstance.SingleInstance<MonsterDefManager>.instance.GetDataByID(def.m_boss_id);
            // A missing monster definition stops here after the map, level and rewards are
            // updated, leaving the name, time and model from before.
            if (monsterdef == null)
                return;
            this.textbossName.text = monsterdef.m_name;
            var myCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            int myLevel = myCharacter.mInfo.Level;
            Util.TimeHelper.TimeData data = Util.TimeHelper.GetTime(def.m_refresh_time);
            string nearTime;
            TimeSpan span;
            // The time text shows the span to the nearest refresh and an end 300 seconds later,
            // formatted by SecondToHour2. If no refresh time is found, the text is left unchanged.
            if (Util.TimeHelper.GetNearTime(data.weeks, data.times, out nearTime, out span))
            {
                string endTime = Util.TimeHelper.SecondToHour2(span.TotalSeconds + 300);
                this.textTime.text = span + "-" + endTime;
            }
            Util.SingleInstance.SingleInstance<GameGlobalData>.instance.ShowUIModel(def.m_boss_id,modelTran);
          }

        /// <summary>
        /// Activates a row and passes the definition and server state to the item; the flag is true
        /// when the player is below the minimum level. isOn is reset before the listeners are
        /// replaced, and the listener reacts only to true, so the reset selects nothing.
        /// </summary>
        private void SetBossItem(Transform tran,World_bossDef def)
        {
            tran.gameObject.SetActive(true);
            WorldBossInfo worldbossinfo = null;
            if (wordBossInfo.TryGetValue(def.m_boss_id, out worldbossinfo))
            {
                // Without a server entry for the boss, the item is only activated and rebound, not
                // updated.
                tran.GetComponent<WorldBossItem>().UpdateItem(def, !CheckBossCanKill(def.m_id), worldbossinfo.state,worldbossinfo.killNum,worldbossinfo.lineNum);
            }
            Toggle t = tran.GetComponent<Toggle>();
            t.isOn = false;
            t.onValueChanged.RemoveAllListeners();
            t.onValueChanged.AddListener((bool state) =>
            {
                if (state)
                {
                    OnClickBossItem(def);
                }
            });
        }

        /// <summary>
        /// Same parsing as SetJoinReward, applied to the rank reward slots under rankTran.
        /// </summary>
        private void SetRankReward(World_bossDef def)
        {
            string reward = def.m_participation_award;
            if (!string.IsNullOrEmpty(reward))
            {
                string[] items = Util.Helper.SplitConfigStringBySemicolon(reward);
                int rewardCount = items.Length;
                int count = this.rankTran.childCount;
                for (int i = 0; i < count; i++)
                {
                    if (i < rewardCount)
                    {

                        string[] item = Util.Helper.SplitConfigStringByComma(items[i]);
                        if (item.Length == 1)
                            break;
                        RewardItem reardItem = new RewardItem();
                        reardItem.InitItem(item[1], item[2],item[3]);
                        this.rankRewardList[i].gameObject.SetActive(true);
                        this.rankRewardList[i].UpdateInfo(reardItem);
                    }
                    else
                    {
                        this.rankRewardList[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// The reward string is semicolon-separated entries; each entry is comma-separated, and
        /// fields 1 to 3 go to RewardItem.InitItem. An entry with a single field stops the loop and
        /// leaves later slots as they were. An empty string leaves all slots untouched. Slots past
        /// the entry count are hidden.
        /// </summary>
        private void SetJoinReward(World_bossDef def)
        {
            string reward = def.m_participation_award;
            if (!string.IsNullOrEmpty(reward))
            {
                string[] items = Util.Helper.SplitConfigStringBySemicolon(reward);
                int rewardCount = items.Length;
                int count = this.joinTran.childCount;
                for (int i = 0; i < count; i++)
                {
                    if (i < rewardCount)
                    {

                        string[] item = Util.Helper.SplitConfigStringByComma(items[i]);
                        if (item.Length == 1)
                            break;
                        RewardItem reardItem = new RewardItem();
                        reardItem.InitItem(item[1], item[2], item[3]);
                        this.joinRewardList[i].gameObject.SetActive(true);
                        this.joinRewardList[i].UpdateInfo(reardItem);
                    }
                    else
                    {
                        this.joinRewardList[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows at most the first five records. Slots beyond the record count are hidden, while
        /// slots from index 5 that are still within the record count are left as they were.
        /// </summary>
        private void SetPlayerRank(List<DamageRecord> recordList)
        {
            int count = bossRankList.Length;
            for (int i = 0; i < count; i++)
            {
                if (i < recordList.Count)
                {
                    if (i < 5)
                    {
                        bossRankList[i].gameObject.SetActive(true);
                        bossRankList[i].UpdateItem(recordList[i], i);
                    }
                }
                else
                {
                    bossRankList[i].gameObject.SetActive(false);
                }
            }
            // Disabling and re-enabling the layout group forces it to lay out the changed rows
            // again.
            this.detailRankTran.GetComponent<GridLayoutGroup>().enabled = false;
            this.detailRankTran.GetComponent<GridLayoutGroup>().enabled = true;
        }

        /// <summary>
        /// Returns true when the definition exists and the player's level is at least its minimum;
        /// the maximum level is not checked.
        /// </summary>
        private bool CheckBossCanKill(int id)
        {
            var def = Util.SingleInstance.SingleInstance<World_bossDefManager>.instance.GetDataByID(id);
            if (def == null)
                return false;
            var myCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            int myLevel = myCharacter.mInfo.Level;
            if (myLevel >= def.m_min_level)
            {
                return true;
            }
            return false;
        }
    }
}
