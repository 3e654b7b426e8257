/*
 * Lets the player choose a team target and a level range, then submits them. Target entries from
 * TeamTargetDefManager are grouped into parent categories and child targets. The
 * TeamTarget_Parent_Select and TeamTarget_Child_Select events are handled here to rebuild the
 * child list or to adopt a target. Two vertical number wheels, one for each end of the range, are
 * rebuilt whenever the target changes. Ending a drag snaps a wheel to its nearest row, and Update
 * animates the snap. TeamInfoManager.teamTarget holds the working target and range, and Apply
 * requests an update only when these differ from the manager's stored old values.
 */
using DG.Tweening;
using Game;
using System.Collections.Generic;
using System.Linq;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UITeamTargetPanel : UIBase
    {
        public Button buttonClose;
        public Text textLevelLimit;
        public Image imageLevelScroll;
        public Image imageLevelScrollClose;

        public GameObject boardLevelScroll;
        /// <summary>
        /// Snap animation length in seconds, measured with Time.deltaTime in Update.
        /// </summary>
        const float DURATION_ALIGN = 0.1f;
        /// <summary>
        /// Extra rows added to the wheel content height. 2 * 3 + 1 = 7 extra cells are added beyond
        /// the level rows.
        /// </summary>
        const int BLOCK_COUNT = 3;
        /// <summary>
        /// Row pitch used to convert between a wheel's anchored y position and its row index.
        /// </summary>
        const float SPACE_HEIGHT = 36.0f;
        public Text textLevelPrefab;
        public GridLayoutGroup containerLeft, containerRight;
        /// <summary>
        /// Snap start and end heights for each wheel. Update interpolates between them.
        /// </summary>
        private float leftTargetHeight, rightTargetHeight;
        private float leftOriginHeight, rightOriginHeight;
        /// <summary>
        /// True while a wheel is snapping. Cleared by Update when the snap time runs out.
        /// </summary>
        private bool leftMotion = false, rightMotion = false;
        private float timerLeft, timerRight;
        private int level_min;
        private int level_max;
        /// <summary>
        /// Levels currently shown by each wheel. They are not kept ordered, so UpdateText and Apply
        /// take the min and max.
        /// </summary>
        private int levelLeft = 0, levelRight = 0;
        /// <summary>
        /// Number labels of both wheels, two per level. They are destroyed at the start of every
        /// Generate.
        /// </summary>
        List<GameObject> itemNumberList = new List<GameObject>();

        private int targetSelect;
        public GameObject leftPanel, rightPanel;

        /// <summary>
        /// Set when a drag ends and cleared when a snap finishes. While it is set, a click on the
        /// close area leaves the level board open.
        /// </summary>
        bool isBoardDrag = false;

        public GridLayoutGroup teamTargetParentContainer;
        public GridLayoutGroup teamTargetChildContainer;
        public UITeamTargetParentItem teamTargetParentPrefab;
        public UITeamTargetChildItem teamTargetChildPrefab;
        /// <summary>
        /// Parent id mapped to its child target ids. Key 0 holds every layer-0 entry.
        /// </summary>
        Dictionary<int, HashSet<int>> dicTeamTarget = new Dictionary<int, HashSet<int>>();
        List<UITeamTargetParentItem> teamTargetParentItemList = new List<UITeamTargetParentItem>();
        List<UITeamTargetChildItem> teamTargetChildItemList = new List<UITeamTargetChildItem>();

        public override void OnLoaded()
        {
            base.OnLoaded();

            buttonClose.onClick.AddListener(() => HideSelf());
            UIBase.AddEventTrigger(base.gameObject, EventTriggerType.PointerClick, (arg0) =>
            {
                if (isBoardDrag)
                    return;
            });
            UIBase.AddEventTrigger(leftPanel, EventTriggerType.EndDrag, (arg0) =>
            {
                float mulVal = containerLeft.GetComponent<RectTransform>().anchoredPosition.y / SPACE_HEIGHT;
                levelLeft = (int)Mathf.Round(mulVal) + level_min;
                leftTargetHeight = Mathf.Round(mulVal) * SPACE_HEIGHT;
                leftOriginHeight = containerLeft.GetComponent<RectTransform>().anchoredPosition.y;
                leftMotion = true;
                timerLeft = 0;
                UpdateText();
                isBoardDrag = true;
            });
            UIBase.AddEventTrigger(rightPanel, EventTriggerType.EndDrag, (arg0) =>
            {
                float mulVal = containerRight.GetComponent<RectTransform>().anchoredPosition.y / SPACE_HEIGHT;
                levelRight = (int)Mathf.Round(mulVal) + level_min;
                rightTargetHeight = Mathf.Round(mulVal) * SPACE_HEIGHT;
                rightOriginHeight = containerRight.GetComponent<RectTransform>().anchoredPosition.y;
                rightMotion = true;
                timerRight = 0;
                UpdateText();
                isBoardDrag = true;
            });
            UIBase.AddEventTrigger(imageLevelScroll.gameObject, EventTriggerType.PointerClick, (arg0) =>
            {
                boardLevelScroll.gameObject.SetActive(true);
            });

            UIBase.AddEventTrigger(imageLevelScrollClose.gameObject, EventTriggerType.PointerClick, (arg0) =>
            {
                if (isBoardDrag)
                    return;
                boardLevelScroll.gameObject.SetActive(false);
            });
            boardLevelScroll.gameObject.SetActive(false);

            // These handlers are the only paths by which list selections reach this panel.
            SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.TeamTarget_Parent_Select, TeamTargetParentSelect);
            SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.TeamTarget_Child_Select, TeamTargetChildSelect);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // UpdateTarget must run first, because UpdateText and Generate read the levelLeft,
            // levelRight, level_min and level_max values it sets.
            UpdateTarget();
            UpdateText();
            Generate();
            LoadTeamTarget();
        }

        public void Apply()
        {
            // Outside a team anyone may set a target. In a team, only the captain may.
            if (Util.BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                if (TeamInfoManager.instance.GetSelfTeamInfo().captainId != Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    Game.GameEventManager.instance.OnEvent<string>(Game.GameEventEnum.MoveTips, Helper.GetLanguage(50010119));
                    return;
                }
            }

            // If the target and both wheel values match the stored old values, the panel closes
            // without sending a request.
            if (Util.BaseManager<TeamInfoManager>.Instance.oldTeamTarget == this.targetSelect
                && Util.BaseManager<TeamInfoManager>.Instance.oldTeamlevelMin == this.levelLeft
                && Util.BaseManager<TeamInfoManager>.Instance.oldTeamlevelMax == this.levelRight)
            {
                HideSelf();
                return;
            }

            TeamTarget target = Util.BaseManager<TeamInfoManager>.Instance.teamTarget;
            // Wheels may be crossed, so they are ordered here. A left wheel on 50 and a right
            // wheel on 30 give 30-50.
            target.levelMin = Mathf.Min(this.levelLeft, this.levelRight);
            target.levelMax = Mathf.Max(this.levelLeft, this.levelRight);
            target.target = this.targetSelect;
            Util.BaseManager<TeamInfoManager>.Instance.RequestUpdateTeam(target.target, target.levelMin, target.levelMax, 5);
            // Listeners learn of the change right after the update request, before the team info
            // request.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.TeamTarget_Changed);

            Util.BaseManager<TeamInfoManager>.instance.RequestTeamInfo(target.target);

            HideSelf();
        }

        private void Generate()
        {
            //number container
            foreach (var dataElem in itemNumberList)
                Destroy(dataElem);
            itemNumberList.Clear();
            int i;
            // One label per level in each wheel. A range of 30-50 creates 21 labels per wheel, 42
            // in all.
            for (i = 0; i < level_max - level_min + 1; i++)
            {
                Text curItem = Instantiate(textLevelPrefab);
                curItem.transform.SetParent(containerLeft.transform);
                curItem.transform.localScale = Vector3.one;
                curItem.text = (i + level_min).ToString();
                curItem.gameObject.SetActive(true);
                itemNumberList.Add(curItem.gameObject);

                curItem = Instantiate(textLevelPrefab);
                curItem.transform.SetParent(containerRight.transform);
                curItem.transform.localScale = Vector3.one;
                curItem.text = (i + level_min).ToString();
                curItem.gameObject.SetActive(true);
                itemNumberList.Add(curItem.gameObject);
            }
            // resize container
            float contentHeight = -containerLeft.padding.top + (BLOCK_COUNT * 2 + 1 + (level_max - level_min + 1)) * containerLeft.cellSize.y + ((BLOCK_COUNT * 2) + (level_max - level_min + 1)) * containerLeft.spacing.y;
            containerLeft.GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight);
            // Row offset times the pitch. With levelLeft 35 and level_min 30, y becomes 5 * 36 =
            // 180.
            containerLeft.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, SPACE_HEIGHT * (levelLeft - level_min));

            // resize container
            containerRight.GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight);
            // Each wheel starts scrolled to the row of its current level, levelLeft and levelRight.
            containerRight.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, SPACE_HEIGHT * (levelRight - level_min));
        }

        private void LoadTeamTarget()
        {
            var all_data = TeamTargetDefManager.instance.data;
            dicTeamTarget.Clear();

            // First pass: every layer-0 id goes under key 0.
            HashSet<int> set = new HashSet<int>();
            foreach (var data in all_data.Values)
            {
                if (data.m_layer == 0)
                {
                    set.Add(data.m_id);
                }
            }
            dicTeamTarget.Add(0, set);
            foreach (var data in all_data.Values)
            {
                // Second pass skips id 0 and any entry whose parent is 0. Surviving layer-1
                // entries become keys, and each layer-0 entry is also added under its own parent's
                // key.
                if(data.m_id == 0 || data.m_parent == 0)
                    continue;
                if (data.m_layer == 1 && !dicTeamTarget.ContainsKey(data.m_id))
                    dicTeamTarget.Add(data.m_id, new HashSet<int>());
                if (data.m_layer == 0 )
                {
                    if (!dicTeamTarget.ContainsKey(data.m_parent))
                        dicTeamTarget.Add(data.m_parent, new HashSet<int>());
                    dicTeamTarget[data.m_parent].Add(data.m_id);
                }
            }

            foreach (var elem in teamTargetParentItemList)
            {
                Destroy(elem.gameObject);
            }
            teamTargetParentItemList.Clear();

            var arrKey = dicTeamTarget.Keys.ToList();
            // Sorting puts key 0 first, and only its toggle starts on.
            arrKey.Sort();
            foreach (var key in arrKey)
            {
                var elem = Instantiate(teamTargetParentPrefab);
                elem.toggle.isOn = key == 0;
                elem.transform.SetParent(teamTargetParentContainer.transform);
                elem.transform.localScale = Vector3.one;
                elem.gameObject.SetActive(true);
                // Items whose UpdateItem returns false are destroyed and left out of the list.
                if (elem.UpdateItem(TeamTargetDefManager.instance.GetDataByID(key)))
                    teamTargetParentItemList.Add(elem);
                else
                    Destroy(elem.gameObject);
            }
            // Height of count cells and count - 1 gaps, minus the top padding. With 4 items, a
            // cell of 60, spacing of 10 and no padding, this gives 270.
            float contentHeight = -teamTargetParentContainer.padding.top + teamTargetParentItemList.Count * teamTargetParentContainer.cellSize.y + (teamTargetParentItemList.Count - 1) * teamTargetParentContainer.spacing.y;
            teamTargetParentContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight);

            // Shows the children of key 0 at first, matching the toggle that starts on.
            TeamTargetParentSelect(0);
        }
        private void TeamTargetParentSelect(int id)
        {
            // Old children are removed before the id check, so an unknown id leaves the child list
            // empty.
            foreach (var elem in teamTargetChildItemList)
            {
                Destroy(elem.gameObject);
            }

            teamTargetChildItemList.Clear();
            if (!dicTeamTarget.ContainsKey(id))
            {
                Debug.Log("检查组队目标配置表");
                return;
            }

            foreach (var key in dicTeamTarget[id])
            {
                // Child toggles all start off, whatever target is currently selected.
                var elem = Instantiate(teamTargetChildPrefab);
                elem.toggle.isOn = false;
                elem.transform.SetParent(teamTargetChildContainer.transform);
                elem.transform.localScale = Vector3.one;
                elem.gameObject.SetActive(true);
                if (elem.UpdateItem(TeamTargetDefManager.instance.GetDataByID(key)))
                    teamTargetChildItemList.Add(elem);
                else
                    Destroy(elem.gameObject);
            }
            float contentHeight = -teamTargetChildContainer.padding.top + teamTargetChildItemList.Count * teamTargetChildContainer.cellSize.y + (teamTargetChildItemList.Count - 1) * teamTargetChildContainer.spacing.y;
            teamTargetChildContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight);
        }
        /// <summary>
        /// Adopts a child target. It writes the target's full level range into teamTarget, then
        /// recomputes the limits, the text and the wheels in that order. An id with no definition
        /// is ignored.
        /// </summary>
        private void TeamTargetChildSelect(int id)
        {
            TeamTargetDef tDef = TeamTargetDefManager.instance.GetDataByID(id);
            if (tDef == null)
                return;
            targetSelect = id;
            TeamInfoManager.instance.teamTarget.target = tDef.m_id;
            TeamInfoManager.instance.teamTarget.levelMin = tDef.m_levelMin;
            TeamInfoManager.instance.teamTarget.levelMax = tDef.m_levelMax;
            UpdateTarget();
            UpdateText();
            Generate();
        }
        /// <summary>
        /// Takes the wheel limits from the current target's definition and narrows teamTarget's
        /// range into it. A definition of 30-60 with a stored range of 20-50 gives 30-50, so
        /// levelLeft becomes 30 and levelRight 50. Without a definition, level_min and level_max
        /// keep their earlier values, but the wheel levels are still copied.
        /// </summary>
        private void UpdateTarget()
        {
            TeamTarget target = TeamInfoManager.instance.teamTarget;
            TeamTargetDef tDef = TeamTargetDefManager.instance.GetDataByID(target.target);
            if (tDef != null)
            {
                level_min = tDef.m_levelMin;
                level_max = tDef.m_levelMax;
                TeamInfoManager.instance.teamTarget.levelMin = Mathf.Max(tDef.m_levelMin, TeamInfoManager.instance.teamTarget.levelMin);
                TeamInfoManager.instance.teamTarget.levelMax = Mathf.Min(tDef.m_levelMax, TeamInfoManager.instance.teamTarget.levelMax);
            }
            else
            {
                Debug.Log("检查组队目标配置");
            }

            levelLeft = TeamInfoManager.instance.teamTarget.levelMin;
            levelRight = TeamInfoManager.instance.teamTarget.levelMax;
        }

        private void UpdateText()
        {
            textLevelLimit.text = string.Format("{0}-{1}", Mathf.Min(this.levelLeft, this.levelRight).ToString(), Mathf.Max(this.levelLeft, this.levelRight).ToString());
        }

        void Update()
        {
            if (leftMotion)
            {
                timerLeft += Time.deltaTime;
                // Clamp01 makes the last frame land exactly on the target. With frames of 0.04 s,
                // the fractions run 0.4, 0.8 and then 1.0 on the frame where the timer reaches
                // 0.12.
                float height = Mathf.Lerp(leftOriginHeight, leftTargetHeight, Mathf.Clamp01(timerLeft / DURATION_ALIGN));
                containerLeft.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, height);
                if (timerLeft >= DURATION_ALIGN)
                {
                    timerLeft = 0;
                    leftMotion = false;
                    // Whichever wheel finishes its snap first clears isBoardDrag for both wheels.
                    isBoardDrag = false;
                }
            }
            if (rightMotion)
            {
                timerRight += Time.deltaTime;
                float height = Mathf.Lerp(rightOriginHeight, rightTargetHeight, Mathf.Clamp01(timerRight / DURATION_ALIGN));
                containerRight.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, height);
                if (timerRight >= DURATION_ALIGN)
                {
                    timerRight = 0;
                    rightMotion = false;
                    isBoardDrag = false;
                }
            }
        }
    }
}
