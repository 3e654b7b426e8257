/*
 * Drives a leaderboard screen: a side menu of ranking categories, a row of tab toggles, a
 * scrollable ranking list, the local player's own entry, and a 3D preview of the selected entry's
 * character or pet. OnLoaded groups the ranking definitions, builds the category buttons and
 * subscribes to ranking events. Picking a category and tab updates the shared selection fields
 * (type, subType, tabType, tabSubType), redraws from RankingManager's cached data and requests
 * fresh data. Ranking_Update and Ranking_Award events call OnUpdateRanking, which rebuilds the
 * list rows and auto-selects one row, whose click handler fills in the player info and preview
 * model.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{

    public class UIRankingPanel : UIBase
    {
        /// <summary>
        /// Show types returned by RankingManager.GetShowTypeBySubType; they pick which message type
        /// and row overload OnUpdateRanking and the view button use, and any other value is handled
        /// as the plain player ranking.
        /// </summary>
        private const int SHOWTYPE_EQUIP = 2;
        private const int SHOWTYPE_GUILD = 3;
        private const int SHOWTYPE_PET = 4;
        /// <summary>
        /// Guild ranking message type for which the "my ranking" value shows the player's name
        /// instead of the numeric data field.
        /// </summary>
        private const int RANK_TYPE_GUILD_POWER = 202;

        [SerializeField]
        private Button buttonClose;
        public ScrollRect scrollRectButtons;
        public VerticalLayoutGroup verticalLayoutButton;
        public UIRankingButtonItem rankingButtonItem;
        public HorizontalLayoutGroup horizontalLayoutType;
        public Toggle typeItem;
        public GameObject scrollLabels2;
        public GameObject scrollLabels3;
        [SerializeField]
        [Header("排行榜界面")]
        private Text title;

        public Image imagePlayer;
        public Image imageTouxiang;
        public Text textLevelName;
        public Button buttonView;
        public ScrollRect scrollRectContent;
        public VerticalLayoutGroup verticalLayoutGroup;
        public UIRankingChildItem rankingChildItemPrefab;
        public GameObject rankingMyPanel;

        public GameObject jiangLi;
        public Button buttonJiangLi;

        /// <summary>
        /// Preview objects found under imagePlayer in OnLoaded; currentPlayerModel and
        /// currentPetModel hold whichever model is shown, and at most one is non-null after
        /// SetModel.
        /// </summary>
        private GameObject playerRaw;
        private Transform modelPoint;
        private Transform modelPointPet;
        private GameObject currentPlayerModel;
        private GameObject currentPetModel;

        /// <summary>
        /// Data of the selected row; the view button reads m_current_player or m_current_petInfo
        /// depending on the show type.
        /// </summary>
        private ModelPlayer m_current_player;
        private Equipment m_current_equipment;
        private PetInfo m_current_petInfo;

        /// <summary>
        /// Multiplies the horizontal drag delta to give the preview's yaw change in degrees per
        /// drag event.
        /// </summary>
        public float rotateSpeed = 1.0f;

        /// <summary>
        /// Ranking definitions grouped by m_type; each key becomes one button in the side menu,
        /// holding all definitions with that type.
        /// </summary>
        private Dictionary<int, List<RankingDef>> _rankingDefs;

        /// <summary>
        /// Current selection sent with every ranking request; all stay 0 until a tab toggle is
        /// first chosen, and PreShow uses type != 0 to tell that a selection exists.
        /// </summary>
        private int type;
        private int subType;
        private int tabType;
        private int tabSubType;

        /// <summary>
        /// Set on each scroll drag start and cleared once a load-more request is sent, so one drag
        /// triggers at most one extra request.
        /// </summary>
        private bool isCanLoadMore;
        /// <summary>
        /// False until the first PreShow, so the initial show does not send a request; the tab
        /// toggle already does that.
        /// </summary>
        private bool isRestart;

        /// <summary>
        /// Row to select after the list is rebuilt; reset to 0 on tab change or reshow, and clamped
        /// to 0 when it falls past the list end.
        /// </summary>
        private int selectIndex;

        /// <summary>
        /// Relies on OnLoaded having already assigned playerRaw, since both lines below dereference
        /// it.
        /// </summary>
        private void Start()
        {
            // Dragging over the preview area rotates whichever models are currently shown.
            UIEventDragListener.Get(playerRaw)._OnDrag = OnDragPlayer;
            ParticleSystem[] partices = playerRaw.transform.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem particleSystem in partices)
            {
                particleSystem.gameObject.layer = 31;
            }
        }

        /// <summary>
        /// Both models turn by the same angle, so a pet and a player would stay aligned; negating x
        /// makes a right drag turn the model clockwise seen from above.
        /// </summary>
        private void OnDragPlayer(GameObject arg1, Vector2 arg2)
        {
            if (currentPlayerModel != null)
            {
                currentPlayerModel.transform.Rotate(Vector3.up, -arg2.x * rotateSpeed);
            }
            if (currentPetModel != null)
            {
                currentPetModel.transform.Rotate(Vector3.up, -arg2.x * rotateSpeed);
            }
        }

        /// <summary>
        /// Builds the grouped definitions before InitButtons, which iterates them; the event
        /// subscriptions come last so they cannot fire before the UI exists.
        /// </summary>
        public override void OnLoaded()
        {
            _rankingDefs = new Dictionary<int, List<RankingDef>>();
            // Example: definitions with m_type 1, 1, 2 give two keys, 1 with two entries and 2
            // with one.
            foreach (RankingDef rankingDef in SingleInstance<RankingDefManager>.Instance.data.Values)
            {
                if (_rankingDefs.ContainsKey(rankingDef.m_type))
                {
                    _rankingDefs[rankingDef.m_type].Add(rankingDef);
                }
                else
                {
                    List<RankingDef> rankingDefs = new List<RankingDef>();
                    rankingDefs.Add(rankingDef);
                    _rankingDefs.Add(rankingDef.m_type, rankingDefs);
                }
            }
            // A new drag re-arms the load-more trigger.
            AddEventTrigger(scrollRectContent.gameObject, EventTriggerType.BeginDrag, (args) =>
            {
                isCanLoadMore = true;
            });
            // Load-more check: runs on every scroll change, but only requests data after a drag
            // has armed it.
            scrollRectContent.onValueChanged.AddListener(vector2 =>
            {
                var contentHeight = verticalLayoutGroup.GetComponent<RectTransform>().sizeDelta.y;
                // Scroll range: content height minus viewport height; for content 1000 and
                // viewport 400 this is 600.
                var maxValue = contentHeight - scrollRectContent.GetComponent<RectTransform>().sizeDelta.y;
                if (isCanLoadMore)
                {
                    // Triggers within 30 units of the bottom, so in the example above once the
                    // content's local y passes 570.
                    if (verticalLayoutGroup.transform.localPosition.y > maxValue - 30)
                    {
                        isCanLoadMore = false;
                        // Passes true as the last argument, unlike tab changes and PreShow, which
                        // pass false.
                        RankingManager.instance.RequestRankingMessage(type, subType, tabType, tabSubType, true);
                    }
                }
            });

            // These lookups must succeed, since the preview, drag listener and model methods
            // dereference the results without null checks.
            playerRaw = UITools.RecursionSearch(imagePlayer.transform, "PlayerRaw").gameObject;
            modelPoint = UITools.RecursionSearch(imagePlayer.transform, "ModelPoint");
            modelPointPet = UITools.RecursionSearch(imagePlayer.transform, "ModelPointPet");

            playerRaw.SetActive(true);

            // InitButtons sets the first category on, which leads to UpdateTypeButton and the
            // first request while the panel loads.
            InitButtons();

            buttonClose.onClick.AddListener(HideSelf);
            // Chooses what the view button opens from the show type of the current subType; the
            // equip, guild and default cases all open the interactive panel for the selected
            // player.
            buttonView.onClick.AddListener(() =>
            {
                switch (RankingManager.Instance.GetShowTypeBySubType(subType))
                {
                    case SHOWTYPE_EQUIP:
                        if (m_current_player != null)
                        {
                            UIManager.Instance.ShowUI("ui_interactive_panel", m_current_player.pid, GameDefine.INTERACTIVE_FILTER.Chat);
                        }
                        break;
                    case SHOWTYPE_GUILD:
                        if (m_current_player != null)
                        {
                            UIManager.Instance.ShowUI("ui_interactive_panel", m_current_player.pid, GameDefine.INTERACTIVE_FILTER.Chat);
                        }
                        break;
                    // Pet rankings open the pet panel with the selected pet's info rather than the
                    // player panel.
                    case SHOWTYPE_PET:
                        if (m_current_petInfo != null)
                        {
                            UIManager.Instance.ShowUI("ui_pet_panel", 0, m_current_petInfo);
                        }
                        break;
                    default:
                        if (m_current_player != null)
                        {
                            UIManager.Instance.ShowUI("ui_interactive_panel", m_current_player.pid, GameDefine.INTERACTIVE_FILTER.Chat);
                        }
                        break;
                }
            });

            // Ranking_Update passes two ints straight into OnUpdateRanking's subType and
            // tabSubType parameters.
            SingleInstance<GameEventManager>.instance.AddEvent<int, int>(GameEventEnum.Ranking_Update, OnUpdateRanking);
            SingleInstance<GameEventManager>.instance.AddEvent<ResRankingAwardMessage>(GameEventEnum.Ranking_Award, UpdateAward);
        }

        /// <summary>
        /// After an award message, redraws using the message's type and typeTab as
        /// OnUpdateRanking's subType and tabSubType arguments.
        /// </summary>
        private void UpdateAward(ResRankingAwardMessage message)
        {
            OnUpdateRanking(message.type, message.typeTab);
        }

        /// <summary>
        /// Creates one button item per grouped m_type; each item gets a callback that, given the
        /// chosen definition, fills the column header labels and rebuilds the tab toggles.
        /// </summary>
        private void InitButtons()
        {
            List<UIRankingButtonItem> listButtonItem = new List<UIRankingButtonItem>();
            foreach (int key in _rankingDefs.Keys)
            {
                List<RankingDef> rankingDefs = _rankingDefs[key];
                // Copies the template rankingButtonItem and activates the copy, so the template
                // itself is never shown or wired.
                UIRankingButtonItem item = UnityEngine.Object.Instantiate(rankingButtonItem);
                Helper.AddChild(verticalLayoutButton.transform, item.transform);
                item.gameObject.SetActive(true);
                // The callback receives a definition from the item; its m_label is a
                // comma-separated list of column headers.
                item.UpdateUI(rankingDefs, (rankingDef) =>
                {
                    // With one or two labels the shorter header row is used, with three or more
                    // the longer one; extra Text slots are cleared so headers from a previous
                    // category do not linger.
                    string[] labels = rankingDef.m_label.Split(',');
                    Text[] texts;
                    if (labels.Length == 1)
                    {
                        scrollLabels2.gameObject.SetActive(true);
                        scrollLabels3.gameObject.SetActive(false);
                        texts = scrollLabels2.GetComponentsInChildren<Text>();
                    }
                    else if (labels.Length == 2)
                    {
                        scrollLabels2.gameObject.SetActive(true);
                        scrollLabels3.gameObject.SetActive(false);
                        texts = scrollLabels2.GetComponentsInChildren<Text>();
                    }
                    else
                    {
                        scrollLabels2.gameObject.SetActive(false);
                        scrollLabels3.gameObject.SetActive(true);
                        texts = scrollLabels3.GetComponentsInChildren<Text>();
                    }

                    // Example: labels "A,B" on a row with three Texts set "A", "B" and an empty
                    // string.
                    for (int i = 0; i < texts.Length; i++)
                    {
                        if (i < labels.Length)
                        {
                            texts[i].text = labels[i];
                        }
                        else
                        {
                            texts[i].text = string.Empty;
                        }
                    }
                    UpdateTypeButton(rankingDef);
                });

                listButtonItem.Add(item);
                // Accordion behaviour: opening one category collapses every other item with a
                // different m_type, then flips this item's own view.
                item.toggleMain.onValueChanged.AddListener(value =>
                {
                    foreach (UIRankingButtonItem buttonItem in listButtonItem)
                    {
                        if (item.m_type != buttonItem.m_type)
                        {
                            buttonItem.SwitchView(false);
                        }
                    }
                    item.SwitchView(!item._isShow);
                });
            }

            // Setting isOn on the first item fires its onValueChanged, since a Unity Toggle raises
            // the event when the value changes, so the first category opens on load.
            if (listButtonItem.Count > 0)
            {
                listButtonItem[0].toggleMain.isOn = true;
            }
        }

        /// <summary>
        /// Rebuilds the tab toggles for a ranking definition from every tab definition whose m_type
        /// equals the definition's m_tab_type, in the manager's enumeration order.
        /// </summary>
        private void UpdateTypeButton(RankingDef def)
        {
            List<Ranking_tab_typeDef> defs = new List<Ranking_tab_typeDef>();
            // Linear scan over all tab definitions; if none match, no toggles are created and the
            // selection stays unchanged.
            foreach (Ranking_tab_typeDef tabTypeDef in SingleInstance<Ranking_tab_typeDefManager>.Instance.data.Values)
            {
                if (def.m_tab_type == tabTypeDef.m_type)
                {
                    defs.Add(tabTypeDef);
                }
            }
            // Old toggles are destroyed before the new ones are added; Unity's Destroy takes
            // effect at the end of the frame.
            Toggle[] toggles = horizontalLayoutType.GetComponentsInChildren<Toggle>();
            foreach (Toggle item in toggles)
            {
                Destroy(item.gameObject);
            }
            for (int i = 0; i < defs.Count; i++)
            {
                Ranking_tab_typeDef tabTypeDef = defs[i];
                Toggle item = UnityEngine.Object.Instantiate(typeItem);
                Helper.AddChild(horizontalLayoutType.transform, item.transform);
                item.gameObject.SetActive(true);
                item.transform.Find("Text").GetComponent<Text>().text = tabTypeDef.m_type_name;
                Toggle toggle = item.GetComponent<Toggle>();
                // Only a toggle turning on acts; the turn-off event from the previously selected
                // toggle is ignored.
                toggle.onValueChanged.AddListener(value =>
                {
                    if (value)
                    {
                        // Skips work when the same category and tab is chosen again, so repeated
                        // clicks send no new request.
                        if (type != def.m_type || subType != def.m_sub_type || tabSubType != tabTypeDef.m_sub_type)
                        {
                            type = def.m_type;
                            subType = def.m_sub_type;
                            tabType = def.m_tab_type;
                            tabSubType = tabTypeDef.m_sub_type;
                            selectIndex = 0;
                            // Draws whatever is cached for the new selection first, then requests
                            // fresh data, which arrives through Ranking_Update.
                            OnUpdateRanking(subType, tabSubType);
                            RankingManager.instance.RequestRankingMessage(type, subType, tabType, tabSubType, false);
                        }
                    }
                });
                // Turning the first toggle on fires the listener above, which selects the first
                // tab of the category.
                if (i == 0)
                {
                    toggle.isOn = true;
                }
            }
        }

        /// <summary>
        /// Redraws the list for the given sub type and tab from RankingManager's cached messages;
        /// the four branches differ only in message and row types, and each reuses rows, hides
        /// extras, clamps selectIndex and selects one row.
        /// </summary>
        private void OnUpdateRanking(int subType, int tabSubType)
        {
            int showType = RankingManager.Instance.GetShowTypeBySubType(subType);
            // Includes inactive rows (true), so rows hidden on an earlier redraw are reused
            // instead of re-instantiated.
            UIRankingChildItem[] items = verticalLayoutGroup.GetComponentsInChildren<UIRankingChildItem>(true);
            int length = 0;
            switch (showType)
            {
                case SHOWTYPE_EQUIP:
                    ResEquipRankingMessage message = RankingManager.Instance.GetEquipRankingMessage(subType, tabSubType);
                    #region 装备排行榜
                    // A null message leaves length at 0: the my-ranking panel keeps its last
                    // state, all rows are hidden and ClearPlayerInfo runs at the end.
                    if (message != null)
                    {
                        length = message.rankingList.Count;
                        EquipRanking ranking = message.myRanking;
                        if (ranking == null)
                        {
                            this.rankingMyPanel.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.rankingMyPanel.gameObject.SetActive(true);
                            UpdateMyInfo(ranking.sort, subType, ranking.data.ToString(), ranking.playInfo);
                        }
                    }

                    // Example: 5 existing rows and 3 entries hide rows 3 and 4.
                    if (items.Length > length)
                    {
                        for (int i = length; i < items.Length; i++)
                        {
                            items[i].gameObject.SetActive(false);
                        }
                    }

                    // If the saved selection is beyond the new list, e.g. selectIndex 4 with 3
                    // entries, it falls back to the first row.
                    if (selectIndex >= length)
                    {
                        selectIndex = 0;
                    }

                    // Rows past the existing pool are instantiated from the prefab; each row is
                    // named by its 1-based position.
                    for (int i = 0; i < length; i++)
                    {
                        EquipRanking rankingItem = message.rankingList[i];
                        int index = i;
                        UIRankingChildItem item;
                        // Index is copied per iteration so each listener captures its own row
                        // number.
                        if (i < items.Length)
                        {
                            item = items[i];
                        }
                        else
                        {
                            item = Instantiate(rankingChildItemPrefab);
                            Helper.AddChild(verticalLayoutGroup.transform, item.transform);
                        }
                        item.gameObject.SetActive(true);
                        item.updateItem(rankingItem, false, message.type);
                        item.name = "Item" + (i + 1);
                        Toggle toggle = item.GetComponent<Toggle>();
                        // Clears listeners left from the previous redraw, so a reused row does not
                        // also report an older entry.
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.onValueChanged.AddListener(value =>
                        {
                            OnRankingItemClick(index, toggle, rankingItem, value);
                        });
                        // Setting isOn to a value it already has raises no event, so the selected
                        // row's handler is also invoked directly to refresh the preview even when
                        // it was already on.
                        toggle.isOn = (i == selectIndex);
                        if (i == selectIndex)
                        {
                            toggle.onValueChanged.Invoke(true);
                        }
                    }
                    #endregion
                    break;
                case SHOWTYPE_GUILD:
                    ResGuildRankingMessage gMessage = RankingManager.Instance.GetGuildRankingMessage(subType, tabSubType);
                    #region 宗派排行榜
                    if (gMessage != null)
                    {
                        length = gMessage.rankingList.Count;
                        GuildRanking ranking = gMessage.myRanking;
                        if (ranking == null)
                        {
                            this.rankingMyPanel.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.rankingMyPanel.gameObject.SetActive(true);
                            // Guild power rankings show the player's name as the my-ranking value;
                            // other guild rankings show the data field.
                            if (gMessage.type == RANK_TYPE_GUILD_POWER)
                            {
                                UpdateMyInfo(ranking.sort, subType, ranking.playInfo.pname, ranking.playInfo);
                            }
                            else
                            {
                                UpdateMyInfo(ranking.sort, subType, ranking.data.ToString(), ranking.playInfo);
                            }
                        }
                    }

                    if (items.Length > length)
                    {
                        for (int i = length; i < items.Length; i++)
                        {
                            items[i].gameObject.SetActive(false);
                        }
                    }

                    if (selectIndex >= length)
                    {
                        selectIndex = 0;
                    }

                    for (int i = 0; i < length; i++)
                    {
                        GuildRanking rankingItem = gMessage.rankingList[i];
                        int index = i;
                        UIRankingChildItem item;
                        if (i < items.Length)
                        {
                            item = items[i];
                        }
                        else
                        {
                            item = Instantiate(rankingChildItemPrefab);
                            Helper.AddChild(verticalLayoutGroup.transform, item.transform);
                        }
                        item.gameObject.SetActive(true);
                        item.updateItem(rankingItem, false, gMessage.type);
                        item.name = "Item" + (i + 1);
                        Toggle toggle = item.GetComponent<Toggle>();
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.onValueChanged.AddListener(value =>
                        {
                            OnRankingItemClick(index, toggle, rankingItem, value);
                        });
                        toggle.isOn = (i == selectIndex);
                        if (i == selectIndex)
                        {
                            toggle.onValueChanged.Invoke(true);
                        }
                    }
                    #endregion
                    break;
                case SHOWTYPE_PET:
                    ResPetRankingMessage pMessage = RankingManager.Instance.GetPetRankingMessage(subType, tabSubType);
                    #region 精灵排行榜
                    if (pMessage != null)
                    {
                        length = pMessage.rankingList.Count;
                        PetRanking ranking = pMessage.myRanking;
                        if (ranking == null)
                        {
                            rankingMyPanel.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.rankingMyPanel.gameObject.SetActive(true);
                            UpdateMyInfo(ranking.sort, subType, ranking.data.ToString(), ranking.playInfo);
                        }
                    }

                    if (items.Length > length)
                    {
                        for (int i = length; i < items.Length; i++)
                        {
                            items[i].gameObject.SetActive(false);
                        }
                    }

                    if (selectIndex >= length)
                    {
                        selectIndex = 0;
                    }

                    for (int i = 0; i < length; i++)
                    {
                        PetRanking rankingItem = pMessage.rankingList[i];
                        int index = i;
                        UIRankingChildItem item;
                        if (i < items.Length)
                        {
                            item = items[i];
                        }
                        else
                        {
                            item = Instantiate(rankingChildItemPrefab);
                            Helper.AddChild(verticalLayoutGroup.transform, item.transform);
                        }
                        item.gameObject.SetActive(true);
                        item.updateItem(rankingItem, false, pMessage.type);
                        item.name = "Item" + (i + 1);
                        Toggle toggle = item.GetComponent<Toggle>();
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.onValueChanged.AddListener(value =>
                        {
                            OnRankingItemClick(index, toggle, rankingItem, value);
                        });
                        toggle.isOn = (i == selectIndex);
                        if (i == selectIndex)
                        {
                            toggle.onValueChanged.Invoke(true);
                        }
                    }
                    #endregion
                    break;
                default:
                    ResRankingMessage message1 = RankingManager.Instance.GetRankingMessage(subType, tabSubType);
                    #region 玩家排行
                    if (message1 != null)
                    {
                        length = message1.rankingList.Count;
                        Ranking ranking = message1.myRanking;
                        if (ranking == null)
                        {
                            this.rankingMyPanel.gameObject.SetActive(false);
                        }
                        else
                        {
                            this.rankingMyPanel.gameObject.SetActive(true);
                            UpdateMyInfo(ranking.sort, subType, ranking.data.ToString(), ranking.playInfo);
                        }
                    }

                    if (items.Length > length)
                    {
                        for (int i = length; i < items.Length; i++)
                        {
                            items[i].gameObject.SetActive(false);
                        }
                    }

                    if (selectIndex >= length)
                    {
                        selectIndex = 0;
                    }

                    for (int i = 0; i < length; i++)
                    {
                        Ranking rankingItem = message1.rankingList[i];
                        int index = i;
                        UIRankingChildItem item;
                        if (i < items.Length)
                        {
                            item = items[i];
                        }
                        else
                        {
                            item = Instantiate(rankingChildItemPrefab);
                            Helper.AddChild(verticalLayoutGroup.transform, item.transform);
                        }
                        item.gameObject.SetActive(true);
                        item.updateItem(rankingItem, false, message1.type);
                        item.name = "Item" + (i + 1);
                        Toggle toggle = item.GetComponent<Toggle>();
                        toggle.onValueChanged.RemoveAllListeners();
                        toggle.onValueChanged.AddListener(value =>
                        {
                            OnRankingItemClick(index, toggle, rankingItem, value);
                        });
                        toggle.isOn = (i == selectIndex);
                        if (i == selectIndex)
                        {
                            toggle.onValueChanged.Invoke(true);
                        }
                    }
                    #endregion
                    break;
            }
            // An empty or missing list clears the preview and player info instead of keeping the
            // previous selection's display.
            if (length == 0)
            {
                ClearPlayerInfo();
            }
        }

        /// <summary>
        /// Fills the local player's entry: award button behaviour, rank text, and the value with
        /// the last column header as its label.
        /// </summary>
        private void UpdateMyInfo(int sort, int subType, string value, ModelPlayer modelPlayer)
        {
            UpdateAward(modelPlayer);
            // A sort of 0 shows a localized text from Helper.GetLanguage instead of a number.
            rankingMyPanel.transform.Find("TextLabel/TextSort").GetComponent<Text>().text = sort == 0 ? Helper.GetLanguage(50010000) : sort.ToString();
            // The value label is the last comma-separated header, e.g. m_label "Rank,Name,Power"
            // gives "Power：".
            string[] labels = RankingManager.Instance.GetRankingDefBySubType(subType).m_label.Split(',');
            rankingMyPanel.transform.Find("TextLabelValue").GetComponent<Text>().text = labels[labels.Length - 1] + "：";
            rankingMyPanel.transform.Find("TextLabelValue/Text").GetComponent<Text>().text = value;
        }

        /// <summary>
        /// Returns the first award definition matching the current sub type and tab sub type, or
        /// null; the result decides whether the award area is shown.
        /// </summary>
        private Ranking_awardDef GetRankingAwardDef()
        {
            foreach (Ranking_awardDef awardDef in SingleInstance<Ranking_awardDefManager>.Instance.data.Values)
            {
                if (awardDef.m_sub_type == subType && awardDef.m_tab_sub_type == tabSubType)
                {
                    return awardDef;
                }
            }
            return null;
        }

        /// <summary>
        /// Shows the selected player's name, avatar and frame, and records them as the view
        /// button's target.
        /// </summary>
        private void SetPlayerInfo(ModelPlayer modelPlayer)
        {
            m_current_player = modelPlayer;
            textLevelName.text = modelPlayer.pname;
            // The view button is hidden when the selected row is the local character.
            buttonView.gameObject.SetActive(modelPlayer.pid != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID);
            imageTouxiang.gameObject.SetActive(true);
            string head = modelPlayer.headUrl;
            // Without a head URL a sprite is loaded from the player's career and sex; otherwise
            // the image is downloaded asynchronously into the same Image.
            if (string.IsNullOrEmpty(head))
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((Career_Type)modelPlayer.job, (Sex_Type)modelPlayer.sex), (sprite) =>
                {
                    imageTouxiang.sprite = sprite;
                }, true);
            }
            else
            {
                AsyncImageDownload.Instance.SetAsyncImage(head, imageTouxiang, true);
            }
            // The border is hidden when no head frame is set, so a frame from a previous selection
            // does not remain.
            Image imageBorder = imageTouxiang.transform.Find("ImageBorder").GetComponent<Image>();
            string frame = modelPlayer.headFrame;
            if (string.IsNullOrEmpty(frame))
            {
                imageBorder.gameObject.SetActive(false);
            }
            else
            {
                imageBorder.gameObject.SetActive(true);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(frame, (sprite) =>
                {
                    imageBorder.sprite = sprite;
                }, true);
            }
            // The award area depends only on the current selection, not on the clicked row.
            jiangLi.SetActive(GetRankingAwardDef() != null);
        }

        /// <summary>
        /// Wires the award button from the player's lastAwardType: 1 claims an award, 0 and 2 open
        /// the award list.
        /// </summary>
        private void UpdateAward(ModelPlayer modelPlayer)
        {
            // Listeners are removed first, so a lastAwardType outside 0 to 2 leaves the button
            // with no handler.
            buttonJiangLi.onClick.RemoveAllListeners();
            if (modelPlayer.lastAwardType == 0)
            {
                buttonJiangLi.onClick.AddListener(OnClickAwardList);
            }
            else if (modelPlayer.lastAwardType == 1)
            {
                buttonJiangLi.onClick.AddListener(OnClickGetAward);
            }
            else if (modelPlayer.lastAwardType == 2)
            {
                buttonJiangLi.onClick.AddListener(OnClickAwardList);
            }
        }

        /// <summary>
        /// Sends the current selection; the resulting Ranking_Award event redraws through
        /// UpdateAward(ResRankingAwardMessage).
        /// </summary>
        public void OnClickGetAward()
        {
            RankingManager.Instance.RequestRankingAward(type, subType, tabType, tabSubType);
        }

        /// <summary>
        /// Opens the award list for the current sub type and tab sub type.
        /// </summary>
        public void OnClickAwardList()
        {
            UIManager.Instance.ShowUI("ui_ranking_award_panel", subType, tabSubType);
        }

        /// <summary>
        /// Resets the preview area when there is no row to show; the award area still follows
        /// GetRankingAwardDef for the current selection.
        /// </summary>
        private void ClearPlayerInfo()
        {
            m_current_player = null;
            textLevelName.text = string.Empty;
            playerRaw.SetActive(false);
            buttonView.gameObject.SetActive(false);
            jiangLi.SetActive(GetRankingAwardDef() != null);
            imageTouxiang.gameObject.SetActive(false);
            ClearModel();
        }

        /// <summary>
        /// Removes the shown models: player meshes are destroyed and pets go back through PetAPI.
        /// </summary>
        private void ClearModel()
        {
            int count = modelPoint.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                GameObject go = modelPoint.transform.GetChild(i).gameObject;
                go.SetActive(false);
                // Only children whose names start with "zhujue_" are destroyed; others stay under
                // modelPoint, hidden. Destroy is deferred to the end of the frame, so the child
                // count and indexes stay valid during this loop.
                if (go.name.StartsWith("zhujue_"))
                {
                    Destroy(go);
                }
            }
            currentPlayerModel = null;
            // Pets are handed back with RecoverPet instead of being destroyed.
            if (currentPetModel != null)
            {
                PetAPI.Instance.RecoverPet(currentPetModel);
                currentPetModel = null;
            }
        }

        /// <summary>
        /// Loads the player's character mesh from job, sex, weapon, fashion and wing data, placed
        /// on the other-player layer; the mesh arrives in a callback.
        /// </summary>
        private void SetModel(ModelPlayer modelPlayer)
        {
            ClearModel();
            playerRaw.SetActive(true);
            // The callback parents the mesh under modelPoint and stores it as currentPlayerModel,
            // so dragging rotates it only once it has arrived.
            GameDefine.GetCharacterMesh((Career_Type)modelPlayer.job, (Sex_Type)modelPlayer.sex, modelPlayer.weaponUpLevel, modelPlayer.IntensifyAwaken, LayerMask.NameToLayer("otherplayer"), modelPlayer.fashionId, modelPlayer.WeaponId, modelPlayer.wingId,
                (go) =>
                {
                    UITools.AddChild(go, modelPoint, true);
                    UITools.AddModelShaderAdapter(go);
                    currentPlayerModel = go;
                    currentPlayerModel.SetActive(true);
                    CharacterMeshContrll meshControll = currentPlayerModel.GetComponent<CharacterMeshContrll>();
                    meshControll.IsControlShowWing = false;
                });
        }

        /// <summary>
        /// Shows a pet preview from its pet definition id, taken from the PetAPI pool.
        /// </summary>
        private void SetModel(int petModelId)
        {
            ClearModel();
            playerRaw.SetActive(true);
            PetDef def = SingleInstance<PetDefManager>.Instance.GetDataByID(petModelId);
            currentPetModel = PetAPI.Instance.GetPet(def.m_modeName);
            // The follow-model child named in the pet definition is hidden if present.
            Transform followModel = currentPetModel.transform.Find(def.m_followSelfModeName);
            if (followModel != null)
            {
                followModel.gameObject.SetActive(false);
            }
            Helper.ChangeRenderLayer(currentPetModel.transform, GameDefine.LayerDefine.OtherPlayerLayer);
            currentPetModel.SetActive(true);
            Helper.AddChild(modelPoint.transform, currentPetModel.transform);
            // Fixed offset and zero rotation, so a reused pet object does not keep transforms from
            // earlier use.
            currentPetModel.transform.localPosition = new Vector3(0f, -0.13f, 0f);
            currentPetModel.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }

        /// <summary>
        /// Each overload ignores the off event, records the row as selectIndex and shows a
        /// placeholder for a null entry; otherwise it fills the player info and the player model.
        /// </summary>
        public void OnRankingItemClick(int index, Toggle toggle, Ranking ranking, bool value)
        {
            // Toggles fire with false when deselected; only the newly selected row should update
            // the preview.
            if (!value)
            {
                return;
            }
            selectIndex = index;
            // Placeholder: a localized text from Helper.GetLanguage, with the view button, preview
            // and award area hidden.
            if (ranking == null)
            {
                textLevelName.text = Helper.GetLanguage(50010001);
                buttonView.gameObject.SetActive(false);
                playerRaw.SetActive(false);
                jiangLi.SetActive(false);
            }
            else
            {
                SetPlayerInfo(ranking.playInfo);
                SetModel(ranking.playInfo);
            }
        }

        public void OnRankingItemClick(int index, Toggle toggle, GuildRanking ranking, bool value)
        {
            if (!value)
            {
                return;
            }
            selectIndex = index;
            if (ranking == null)
            {
                textLevelName.text = Helper.GetLanguage(50010001);
                buttonView.gameObject.SetActive(false);
                playerRaw.SetActive(false);
                jiangLi.SetActive(false);
            }
            else
            {
                SetPlayerInfo(ranking.playInfo);
                SetModel(ranking.playInfo);
            }
        }

        public void OnRankingItemClick(int index, Toggle toggle, EquipRanking ranking, bool value)
        {
            if (!value)
            {
                return;
            }
            selectIndex = index;
            if (ranking == null)
            {
                textLevelName.text = Helper.GetLanguage(50010001);
                buttonView.gameObject.SetActive(false);
                playerRaw.SetActive(false);
                jiangLi.SetActive(false);
            }
            else
            {
                // Equipment rankings also keep the ranked item in m_current_equipment before
                // showing the owner.
                m_current_equipment = ranking.item;
                SetPlayerInfo(ranking.playInfo);
                SetModel(ranking.playInfo);
            }
        }

        public void OnRankingItemClick(int index, Toggle toggle, PetRanking ranking, bool value)
        {
            if (!value)
            {
                return;
            }
            selectIndex = index;
            if (ranking == null)
            {
                textLevelName.text = Helper.GetLanguage(50010001);
                buttonView.gameObject.SetActive(false);
                playerRaw.SetActive(false);
                jiangLi.SetActive(false);
            }
            else
            {
                // Pet rankings preview the pet model instead of the player, and store the pet info
                // for the view button.
                m_current_petInfo = ranking.petInfo;
                SetPlayerInfo(ranking.playInfo);
                SetModel(m_current_petInfo.modelId);
            }
        }

        /// <summary>
        /// Returns a shown pet to the pool when the panel hides; a player model stays under
        /// modelPoint until the next ClearModel.
        /// </summary>
        public override void OnHide(UIBase _next_ui) 
        {
            base.OnHide(_next_ui);
            // Clears the async image download cache used for ranking avatars.
            AsyncImageDownload.Instance.ClearRankCache();

            if (null != currentPetModel)
            {
                PetAPI.Instance.RecoverPet(currentPetModel);
                currentPetModel = null;
            }
        }

        /// <summary>
        /// On every show after the first, re-requests the current selection from the top of the
        /// list, with selectIndex reset so the first row is selected again.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            // type is 0 until a tab toggle has set a selection, so nothing is requested before
            // then.
            if (0 != type && isRestart)
            {
                selectIndex = 0;
                RankingManager.instance.RequestRankingMessage(type, subType, tabType, tabSubType, false);
            }
            // From now on PreShow is a reshow.
            isRestart = true;
        }
    }
}
