/*
 * Drives the map panel, which has two views. The big-map view shows the current scene with a
 * slide-out list of its NPCs, monsters or portals, and the world-map view shows scene entries. The
 * target toggles, wired once in Awake, set showTargetType, pass it to the MapLocator child, slide
 * the list in and rebuild it through UpdateTargetList. OnShow finds the locator, resets the
 * toggles to type 0, writes the map name vertically, hides the list and switches to the big-map
 * view. Clicking a list entry starts the main character moving toward that target.
 */
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// 大地图显示
    /// </summary>
    public class UIMapPanel : UIBase
    {
        [SerializeField]
        private Text m_curMapName;

        [SerializeField]
        private VerticalLayoutGroup verticalLayoutGroup;

        /// <summary>
        /// Template that is cloned for each list entry. The clones are placed under the template's
        /// own parent.
        /// </summary>
        [SerializeField]
        private BigMapNpcNode m_node;
        
        [SerializeField]
        private GameObject m_NpcList;

        [SerializeField]
        private GameObject m_List_CloseImage;

        [SerializeField]
        private GameObject leftPanel;

        /// <summary>
        /// The toggle index is the target type: 0 for NPCs, 1 for monsters, 2 for portals, matching
        /// the switch in UpdateTargetList.
        /// </summary>
        [SerializeField]
        private Toggle[] m_targetToggles;

        [SerializeField]
        private Transform anchorBigMap;
        [SerializeField]
        private Transform anchorWorldMap;

        [SerializeField]
        private Image buttonWorld;
        [SerializeField]
        private Image imageBorder;
        [SerializeField]
        private Image buttonMap;
        [SerializeField]
        private Image infinityMask;

        /// <summary>
        /// Assigned in OnShow. The toggle handlers added in Awake call it, so it has to be set
        /// before any toggle changes value.
        /// </summary>
        private MapLocator locator = null;

        /// <summary>
        /// Current target type, from 0 to 2. Any other value produces an empty list.
        /// </summary>
        private int showTargetType = 0;

        private void Awake()
        {
            for (int i = 0; i < m_targetToggles.Length; i++)
            {
                // Per-iteration copy, so each handler stores its own toggle index rather than the
                // shared loop variable.
                int tempI = i;
                m_targetToggles[i].onValueChanged.AddListener(delegate (bool value)
                {
                    if (value)
                    {
                        showTargetType = tempI;
                        locator.ChangeTargetType(showTargetType);
                        // x = 0 is the list's shown position. ResetLeftPanel moves it back to
                        // -200.
                        m_NpcList.transform.DOLocalMoveX(0, 0);
                        m_List_CloseImage.SetActive(true);
                        UpdateTargetList();
                    }
                });
            }
        }

        public override void OnShow(UIBase _pre_ui, params System.Object[] _args)
        {
            // The locator is fetched before the toggles are set below, because changing isOn fires
            // the Awake handlers, which use locator.
            locator = GetComponentInChildren<MapLocator>();
            locator.LoadWithCurScene();

            showTargetType = 0;

            for (int i = 0; i < m_targetToggles.Length; i++)
            {
                // Only the toggle for the current type is turned on. If this changes its value,
                // its handler slides the list in, and the ResetLeftPanel call further down hides
                // it again.
                m_targetToggles[i].isOn = showTargetType == i;
            }
            locator.ChangeTargetType(showTargetType);

            base.OnShow(_pre_ui, _args);

            string curScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            string mapName = Util.SingleInstance.SingleInstance<Game.SceneManager>.instance.CurScene.m_mapDef.m_name;

            StringBuilder strBuilder = new StringBuilder();
            // Each character gets its own line: "ABC" becomes "A\nB\nC" once the trailing newline
            // is removed. An empty name skips the Remove, whose start index would otherwise be -1.
            foreach (var ch in mapName)
            {
                strBuilder.Append(ch + "\n");
            }
            if (strBuilder.Length > 0)
            {
                strBuilder.Remove(strBuilder.Length - 1, 1);
            }

            m_curMapName.text = strBuilder.ToString();

            ResetLeftPanel(false);
            UpdateTargetList();
            OnMapButton();

            // On infinity displays the mask is shown, the left panel is shifted to a fixed x and
            // the border's left edge is moved inward.
            if (UIAdapter.IsInfinityDisplay())
            {
                infinityMask.gameObject.SetActive(true);
                Vector3 panelPos = leftPanel.GetComponent<RectTransform>().localPosition;
                panelPos.x = -79.5f;
                leftPanel.GetComponent<RectTransform>().localPosition = panelPos;
                Vector2 offsetMin = imageBorder.rectTransform.offsetMin;
                offsetMin.x = 56;
                imageBorder.rectTransform.offsetMin = offsetMin;
            }
        }

        /// <summary>
        /// 刷新NPC列表
        /// </summary>
        private void UpdateTargetList()
        {
            // GetComponentsInChildren without includeInactive finds only active nodes, so only
            // shown entries are destroyed. The destruction itself happens at the end of the frame.
            BigMapNpcNode[] nodes = verticalLayoutGroup.GetComponentsInChildren<BigMapNpcNode>();
            foreach (BigMapNpcNode node in nodes)
            {
                Destroy(node.gameObject);
            }

            List<NpcInfo> npcList = SingleInstance<Game.SceneManager>.instance.CurScene.GetNpcs();
            List<MonsterInfo> mstList = SingleInstance<Game.SceneManager>.instance.CurScene.GetMonsters();
            List<PortalInfo> portalList = SingleInstance<Game.SceneManager>.instance.CurScene.GetPortals();

            int showItemNum = 0;
            switch (showTargetType)
            {
                case 0:
                    showItemNum = npcList.Count;
                    break;
                case 1:
                    showItemNum = mstList.Count;
                    break;
                case 2:
                    showItemNum = portalList.Count;
                    break;
            }

            // The second argument to Set is true for all but the last entry: with 3 entries it is
            // true, true, false.
            for (int i = 0; i < showItemNum; i++)
            {
                int temp = i;

                BigMapNpcNode node = Object.Instantiate(m_node);
                node.transform.SetParent(m_node.transform.parent);
                node.transform.localScale = Vector3.one;
                node.gameObject.SetActive(true);
                BigMapNpcNode script = node.GetComponent<BigMapNpcNode>();
                switch (showTargetType)
                {
                    case 0:
                        NpcInfo npcInfo = npcList[i];                        
                        // Each case's info variable is a fresh local per iteration, so each click
                        // handler targets its own entry. The handler calls MoveToTargetPos with
                        // 2.0 as its second argument, then AutoMapRunning to the same position.
                        script.Set(npcInfo.NpcName, i < showItemNum - 1, () => {
                            BaseManager<AI.MainCharacterAIHelper>.Instance.MoveToTargetPos(npcInfo.position, 2.0f);
                            BaseManager<AI.MainCharacterAIHelper>.instance.AutoMapRunning(npcInfo.position);
                        });
                        break;
                    case 1:
                        MonsterInfo monsterInfo = mstList[i];
                        script.Set(monsterInfo.MonsterName, i < showItemNum - 1, () => {
                            BaseManager<AI.MainCharacterAIHelper>.Instance.MoveToTargetPos(monsterInfo.position, 2.0f);
                            BaseManager<AI.MainCharacterAIHelper>.instance.AutoMapRunning(monsterInfo.position);
                        });
                        break;
                    case 2:
                        PortalInfo portalInfo = portalList[i];
                        script.Set(portalInfo.PortalName, i < showItemNum - 1, () => {
                            BaseManager<AI.MainCharacterAIHelper>.Instance.MoveToTargetPos(portalInfo.position, 2.0f);
                            BaseManager<AI.MainCharacterAIHelper>.instance.AutoMapRunning(portalInfo.position);
                        });
                        break;
                }

            }
        }

        #region 系统函数

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // The list is closed on hide, so the next show starts with it hidden.
            ResetLeftPanel(false);
        }

        #endregion

        public void ResetLeftPanel(bool isAnim)
        {
            // Zero duration means the list is moved to its hidden x of -200 rather than animated.
            m_NpcList.transform.DOLocalMoveX(-200, 0);
            m_List_CloseImage.SetActive(false);
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        public void OnClose()
        {            
            UIManager.Instance.HideUI("ui_map_panel", false);
        }

        public void OnWorldButton()
        {
            // The world and big-map views are exclusive: only the active view's button image is
            // enabled, and the left list is hidden here.
            anchorBigMap.gameObject.SetActive(false);
            anchorWorldMap.gameObject.SetActive(true);
            buttonWorld.enabled = true;
            buttonMap.enabled = false;
            leftPanel.SetActive(false);

            // Every SceneEntryControl in the world map refreshes each time this view opens.
            SceneEntryControl[] sceneEntryControls = anchorWorldMap.GetComponentsInChildren<SceneEntryControl>();
            for (int i = 0; i < sceneEntryControls.Length; i++)
            {
                sceneEntryControls[i].UpdateInfo();
            }
        }

        public void OnMapButton()
        {
            anchorBigMap.gameObject.SetActive(true);
            anchorWorldMap.gameObject.SetActive(false);
            buttonWorld.enabled = false;
            buttonMap.enabled = true;
            leftPanel.SetActive(true);
        }

        public void OnGuildButton()
        {
            // With a guild, this panel hides and the guild panel opens with the argument "2".
            // Without one, only a tip is shown.
            if (BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
            {
                HideSelf();
                UIManager.Instance.ShowUI("ui_guild_panel", "2");
            }
            else
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010593));
            }
        }

        public void OnHomeButton()
        {
            // This always shows a tip and opens no other view.
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010570));
        }
    }
}
