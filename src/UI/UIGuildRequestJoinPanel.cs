/*
 * Lists guild join requests from GuildInfoManager, sorted by level or fight and filtered by a
 * minimum level picked on a scrollable number board. PreShow resets the filter and the sort, asks
 * for the audit list, rebuilds the numbers 1 to LEVEL_MAX and turns on the level toggle. After
 * that, the toggles and the Guild_Join_Audit_List_Update event rebuild the item list through
 * ShowGuildMemberItems. Ending a drag on the board picks the nearest level and starts a short snap
 * animation that Update runs, and closing the board applies that level as the filter.
 * ProcessByOneKey sends accept or refuse for every listed item.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Network;

namespace UI
{
    /// <summary>
    /// CompareTo compares other against this, so List.Sort orders members by level from highest to
    /// lowest.
    /// </summary>
    public class GuildMemberSortByLevel : IComparable<GuildMemberSortByLevel>
    {
        public GuildMember member;

        public GuildMemberSortByLevel(GuildMember m)
        {
            member = m;
        }

        public int CompareTo(GuildMemberSortByLevel other)
        {
            return other.member.member_level.CompareTo(member.member_level);
        }
    }

    /// <summary>
    /// Gives the same highest-first order as the level wrapper, but by member_fight.
    /// </summary>
    public class GuildMemberSortByFight : IComparable<GuildMemberSortByFight>
    {
        public GuildMember member;

        public GuildMemberSortByFight(GuildMember m)
        {
            member = m;
        }

        public int CompareTo(GuildMemberSortByFight other)
        {
            return other.member.member_fight.CompareTo(member.member_fight);
        }
    }

    public class UIGuildRequestJoinPanel : UIBase
    {
        [Header("通用")]
        public Toggle toggleLevel;
        public Toggle toggleFight;
        public new Button buttonClose;

        public UIGuildMemberRequestListItem prefabUIItem;
        public Transform itemContainer;

        [Header("Scroll Panel")]
        public GameObject boardLevelScroll;
        public Text textLevelMinRequestJoin;
        public Image imageButtonLevelBoardOpen;
        public Image imageButtonLevelBoardClose;
        public Text textLevelPrefab;
        public GridLayoutGroup scrollContainer;
        public GameObject scrollPanel;

        /// <summary>
        /// 1 sorts by level and 2 sorts by fight; the value is kept so list updates redraw in the
        /// current mode.
        /// </summary>
        int sortMode = 1;
        /// <summary>
        /// Members below this level are skipped; only Apply changes it from the board.
        /// </summary>
        int levelLimit = 1;

        List<UIGuildMemberRequestListItem> uiItemList = new List<UIGuildMemberRequestListItem>();

        /// <summary>
        /// targetHeight, originHeight, isMotion and timerMotion drive the snap animation in Update
        /// after a drag ends.
        /// </summary>
        private float targetHeight;
        private float originHeight;
        private bool isMotion;
        private float timerMotion;
        private const float DURATION_ALIGN = 0.1f;
        /// <summary>
        /// Set when a drag ends and cleared when the snap finishes, so a close click during the
        /// snap is ignored and the level is not applied mid-motion.
        /// </summary>
        private bool isBoardDrag;
        const int BLOCK_COUNT = 3;
        /// <summary>
        /// Height of one number on the board; offsets are divided by it to get levels.
        /// </summary>
        const float SPACE_HEIGHT = 36;

        /// <summary>
        /// Level picked on the board; it is shown at once but used for filtering only after Apply.
        /// </summary>
        int levelSelect = 1;

        private List<GameObject> itemNumberList = new List<GameObject>(); //缓存当前生成的所有数字引用

        public override void OnLoaded()
        {
            base.OnLoaded();
            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });
            toggleLevel.onValueChanged.AddListener((state)=> 
            {
                if(state == true)
                {
                    ShowGuildMemberItems(1);
                }
            });

            toggleFight.onValueChanged.AddListener((state) =>
            {
                if (state == true)
                {
                    ShowGuildMemberItems(2);
                }
            });

            // Any click on the panel itself hides the board without applying the selection.
            AddEventTrigger(base.gameObject, EventTriggerType.PointerClick, (arg0)=> 
            {
                boardLevelScroll.gameObject.SetActive(false);
            });

            AddEventTrigger(scrollPanel, EventTriggerType.EndDrag, OnNumberDragEnd);
            AddEventTrigger(imageButtonLevelBoardOpen.gameObject, EventTriggerType.PointerClick, (arg0) =>
            {
                boardLevelScroll.gameObject.SetActive(true);
            });
            AddEventTrigger(imageButtonLevelBoardClose.gameObject, EventTriggerType.PointerClick, (arg0) =>
            {
                // Closing applies the picked level, unless a snap is still running.
                if (isBoardDrag) return;
                Apply();
                boardLevelScroll.gameObject.SetActive(false);
            });


            boardLevelScroll.gameObject.SetActive(false);

            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Guild_Join_Audit_List_Update, () =>
            {
                ShowGuildMemberItems(sortMode);
            });
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // Each opening starts at level 1 with level sort, while the label shows the manager's
            // minimum join level.
            levelLimit = 1;
            levelSelect = 1;
            sortMode = 1;
            BaseManager<GuildInfoManager>.instance.RequestGuildAuditList();
            GenerateNumbers();
            textLevelMinRequestJoin.text = BaseManager<GuildInfoManager>.Instance.GetLevelMinRequestJoin().ToString();

            // Turning on the level toggle runs its listener, which draws the list; if the toggle
            // is already on, Unity raises no change event here.
            toggleLevel.isOn = true;
            SingleInstance<GameEventManager>.Instance.OnEvent<int>(GameEventEnum.Guild_Audit_List_Hint_Close,3);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        private void ShowGuildMemberItems(int sortType)
        {
            // Every redraw destroys the old items and rebuilds from the manager's current list.
            foreach(var item in uiItemList)
            {
                Destroy(item.gameObject);
            }
            uiItemList.Clear();

            sortMode = sortType;
            List<GuildMember> list = BaseManager<GuildInfoManager>.instance.GetMemberAuditList();
            if (sortType == 1)
            {
                List<GuildMemberSortByLevel> sortList = new List<GuildMemberSortByLevel>();
                foreach (var member in list)
                {
                    // For example, with levelLimit 20 an applicant at level 19 is left out.
                    if (member.member_level < levelLimit) continue;
                    GuildMemberSortByLevel sortEntry = new GuildMemberSortByLevel(member);
                    sortList.Add(sortEntry);
                }
                sortList.Sort();

                foreach (var member in sortList)
                {
                    UIGuildMemberRequestListItem uiItem = Instantiate(prefabUIItem);
                    // Items whose UpdateItem returns false are destroyed and are not counted in
                    // the layout height.
                    if (uiItem.UpdateItem(member.member))
                    {
                        uiItemList.Add(uiItem);
                        uiItem.transform.SetParent(itemContainer);
                        uiItem.transform.localScale = Vector3.one;
                        uiItem.gameObject.SetActive(true);
                    }
                    else
                    {
                        Destroy(uiItem.gameObject);
                    }

                }
            }

            if (sortType == 2)
            {
                List<GuildMemberSortByFight> sortList = new List<GuildMemberSortByFight>();
                foreach (var member in list)
                {
                    if (member.member_level < levelLimit) continue;
                    GuildMemberSortByFight sortEntry = new GuildMemberSortByFight(member);
                    sortList.Add(sortEntry);
                }
                sortList.Sort();

                foreach (var member in sortList)
                {
                    UIGuildMemberRequestListItem uiItem = Instantiate(prefabUIItem);
                    if (uiItem.UpdateItem(member.member))
                    {
                        uiItemList.Add(uiItem);
                        uiItem.transform.SetParent(itemContainer);
                        uiItem.transform.localScale = Vector3.one;
                        uiItem.gameObject.SetActive(true);
                    }
                    else
                    {
                        Destroy(uiItem.gameObject);
                    }

                }
            }

            GridLayoutGroup gridLayoutGroup = itemContainer.GetComponent<GridLayoutGroup>();
            // Height is cells plus the gaps between them plus top padding; for example, 3 items of
            // 100 with spacing 10 and padding 5 give 325. With no items the spacing term becomes
            // negative.
            float height = gridLayoutGroup.cellSize.y * uiItemList.Count + gridLayoutGroup.spacing.y * (uiItemList.Count - 1) + gridLayoutGroup.padding.top;
            gridLayoutGroup.GetComponent<RectTransform>().sizeDelta = new Vector2(0, height);
        }

        public void ProcessByOneKey(bool agree)
        {
            // The list is not rebuilt here.
            foreach(var item in uiItemList)
            {
                if (agree)
                {
                    item.AuditAccept();
                }
                else
                {
                    item.AuditRefuse();
                }
            }
        }

        private void GenerateNumbers()
        {
            foreach(var item in itemNumberList)
            {
                Destroy(item);
            }
            itemNumberList.Clear();
            // Creates one label for each level from 1 to LEVEL_MAX, after destroying the previous
            // set so that reopening does not duplicate them.
            for (int i = 0; i < GameDefine.LEVEL_MAX; i++)
            {
                Text itemTemp = Instantiate(textLevelPrefab);
                itemTemp.transform.SetParent(scrollContainer.transform);
                itemTemp.transform.localScale = Vector3.one;
                itemTemp.text = (i + 1).ToString();
                itemTemp.gameObject.SetActive(true);
                itemNumberList.Add(itemTemp.gameObject);
            }

            // Content height counts LEVEL_MAX plus seven cells with matching spacing, minus top
            // padding, and SPACE_HEIGHT is added below.
            float contentHeight = -scrollContainer.padding.top + (7 + GameDefine.LEVEL_MAX) * scrollContainer.cellSize.y + (6 + GameDefine.LEVEL_MAX) * scrollContainer.spacing.y;
            scrollContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(0, contentHeight + SPACE_HEIGHT);
            // The y expression multiplies by 0, so the board always starts at position 0.
            scrollContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0 * BaseManager<GuildInfoManager>.instance.GetLevelMinRequestJoin());
        }

        void OnNumberDragEnd(BaseEventData arg)
        {
            float offset = scrollContainer.GetComponent<RectTransform>().anchoredPosition.y;

            // For example, a drop at y 100 gives 100/36, about 2.78, which rounds to 3;
            // levelSelect becomes 4 and the snap target is 108.
            float offsetLevel = offset / SPACE_HEIGHT;

            levelSelect = (int)Mathf.Round(offsetLevel) + 1;
            targetHeight = Mathf.Round(offsetLevel) * SPACE_HEIGHT;
            originHeight = scrollContainer.GetComponent<RectTransform>().anchoredPosition.y;
            isMotion = true;
            timerMotion = 0;

            isBoardDrag = true;
            textLevelMinRequestJoin.text = levelSelect.ToString();
        }

        void Apply()
        {
            levelLimit = levelSelect;
            ShowGuildMemberItems(sortMode);
        }

        /// <summary>
        /// Lerps linearly from originHeight to targetHeight over DURATION_ALIGN seconds, then
        /// clears the motion and drag flags.
        /// </summary>
        void Update()
        {
            if (isMotion)
            {
                timerMotion += Time.deltaTime;
                float pos = Mathf.Lerp(originHeight, targetHeight, Mathf.Clamp01(timerMotion / DURATION_ALIGN));
                scrollContainer.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, pos);
                if (timerMotion >= DURATION_ALIGN)
                {
                    timerMotion = 0;
                    isMotion = false;
                    isBoardDrag = false;
                }
            }
        }
    }
}
