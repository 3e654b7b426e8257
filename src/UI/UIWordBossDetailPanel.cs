/*
 * Detail popup for one world boss. PreShow receives the world-boss info response and a boss
 * definition id, resolves that definition, its monster and its map through the singleton
 * definition managers, and writes the boss name, level range and map name into the text fields.
 * OnLoaded binds the close button to hide the panel and finds the rank-row template. SetRankInfo
 * reuses, clones or destroys rows under that template's toggle group to list damage records.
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
    public class UIWordBossDetailPanel : UIBase
    {
        [SerializeField]
        [Header("通用部分")]
        private Button buttonClose;

        /// <summary>
        /// Template row found by child name in OnLoaded; the object of its Toggle's group is the
        /// container SetRankInfo fills.
        /// </summary>
        private WorldBossRankItem bossRankItem;
        [SerializeField]
        private Text textMyRank;
        [SerializeField]
        private Text textBossName;
        [SerializeField]
        private Text textLevel;
        [SerializeField]
        private Text textMap;

        public UIWordBossDetailPanel() { }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // Arguments must be exactly the response and the boss definition id; any other count
            // leaves the texts unchanged. The id is read through ToString and int.Parse, so a
            // non-numeric value throws.
            if (_args.Length == 2)
            {
                var msg = _args[0] as WorldBossInfoResponse;
                int bossid = int.Parse(_args[1].ToString());
                if (msg != null)
                {
                    var wordBossData = Util.SingleInstance.SingleInstance<World_bossDefManager>.instance.GetDataByID(bossid);
                    var monsterData = Util.SingleInstance.SingleInstance<MonsterDefManager>.instance.GetDataByID(wordBossData.m_boss_id);
                    textBossName.text = monsterData.m_name;
                    // The map is looked up with the world-boss definition's own id, not with the
                    // monster id.
                    var mapData = Util.SingleInstance.SingleInstance<MapDefManager>.instance.GetDataByID(wordBossData.m_id);
                    // The localized suffix is appended to the format string, so a minimum of 30
                    // and a maximum of 50 give "30-50" followed by that text.
                    textLevel.text = string.Format("{0}-{1}" + Util.Helper.GetLanguage(50020002),wordBossData.m_min_level,wordBossData.m_max_leve);
                    textMap.text = mapData.m_name;
                }
            }
        }

        public override void OnLoaded()
        {
            bossRankItem = this.transform.Find("BossRankItem").GetComponent<WorldBossRankItem>();          
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);            
        }

        public override void OnHide(UIBase _next_ui)
        {
        }


        /// <summary>
        /// Refreshes existing rows in order and clones the template for any extra records, or
        /// destroys surplus rows when there are fewer records. Destroy is deferred to the end of
        /// the frame, so childCount stays constant while the second loop runs.
        /// </summary>
        void SetRankInfo(List<DamageRecord> recordList)
        {
            Transform groupTran = bossRankItem.GetComponent<Toggle>().group.gameObject.transform;
            int existCount = groupTran.childCount;
            if (recordList.Count > existCount)
            {
                for (int i = 0; i < recordList.Count; i++)
                {
                    if (i < existCount)
                    {
                        groupTran.transform.GetChild(i).GetComponent<WorldBossRankItem>().UpdateItem(recordList[i], i);
                    }
                    else
                    {
                        var go = GameObject.Instantiate(bossRankItem.gameObject);
                        go.SetActive(true);
                        go.transform.SetParent(groupTran.transform);
                        // Scale is reset after reparenting because SetParent keeps the world
                        // transform, which can change the local scale.
                        go.transform.localScale = new Vector3(1f, 1f, 1f);
                        go.GetComponent<WorldBossRankItem>().UpdateItem(recordList[i], i);
                    }
                }
            }
            else
            {
                for (int i = 0; i < groupTran.transform.childCount; i++)
                {
                    if (i < recordList.Count)
                    {
                        groupTran.transform.GetChild(i).GetComponent<WorldBossRankItem>().UpdateItem(recordList[i], i);
                    }
                    else
                    {
                        UnityEngine.Object.Destroy(groupTran.transform.GetChild(i).gameObject);
                    }
                }
            }
            var grid = groupTran.GetComponent<GridLayoutGroup>();
            // Container height is 80 per record, so 6 records give 480.
            grid.GetComponent<RectTransform>().sizeDelta = new Vector2(grid.GetComponent<RectTransform>().sizeDelta.x, 80 * recordList.Count);
        }

    }
}
