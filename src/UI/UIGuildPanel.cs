/*
 * Runs the guild window, which shows one of two anchors: a create-and-join page for players
 * without a guild, and a self-guild page whose side tabs request guild info, members, buildings,
 * practice, science or auction data. OnLoaded attaches buttons, toggles and GameEventManager
 * listeners once, and OnShow picks the page from its show arguments and sends GuildInfoManager
 * requests. Replies arrive as game events. Their handlers read cached data back from
 * GuildInfoManager and rebuild item lists by destroying old rows and instantiating prefabs into
 * containers. Handlers share selection state such as selectGuildId, p2_curBuildingSelect and the
 * auction price fields, while Update runs a one-second auction countdown and refreshes the join
 * buttons every frame.
 */
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Game;
using Util.Resources;
using ProtoMessage;
using UnityEngine.Events;
using UnityEngine.EventSystems;


namespace UI
{
    /// <summary>
    /// Most public fields are inspector references: the p1_ fields and the Part1 region belong to
    /// the create-and-join page, and the p2_ fields and the Part2 region belong to the self-guild
    /// page.
    /// </summary>
    public class UIGuildPanel : UIBase
    {

        /// <summary>
        /// Set when the one-key join request goes out; P1_OnGuildListUpdate then keeps the one-key
        /// button hidden, and nothing in this class sets it back to false.
        /// </summary>
        private bool hasRequestJoinGuildByOneKey = false;
        //OnShow参数，1代表帮会创建入口，2代表主页，不填与0或者2代表主页

        [Header("通用")]
        public Button buttonClose;
        /// <summary>
        /// OnShow, the dissolve-result handler and the P1 code switch this anchor and
        /// anchorSelfGuildPanel in opposite directions, so only one page is visible at a time.
        /// </summary>
        public GameObject anchorCreateAndJoinPanel;
        public GameObject anchorSelfGuildPanel;
        /// <summary>
        /// 进入界面时是否已经拥有帮会
        /// </summary>
        private bool hasJoinedGuildState = false;       


        #region Part1
        [Header("创建和加入帮会")]

        public UIGuildListItem p1_prefabGuildItem;
        public Transform p1_GuildListContainer;
        public Toggle p1_toggleGuildList;
        public Toggle p1_toggleCreateGuild;
        public Button p1_buttonCreateGuild;
        public Text p1_textGuildName;
        public GameObject p1_anchorCreateGuild;
        public GameObject p1_anchorJoinGuild;
        public Text p1_textPriceCreateGuild;
        public Button p1_ButtonRequestJoinGuildOnekey;
        public InputField p1_searchText;

        //加入帮会预览数据
        public Text textXuanyanJoin;
        public Image imageGuildIconJoin;
        public Text textGuildOwer;
        public Button p1_ButtonRequestJoinGuild;

        //创建帮会预览数据
        public InputField textXuanyanCreate;
        public Image imageGuildIconCreate;

        /// <summary>
        /// Id of the guild shown in the join preview; 0 means no selection, and in that case the
        /// next list build selects its first accepted row.
        /// </summary>
        private long selectGuildId;


        /// <summary>
        /// Icon name sent with the create request; PreShow resets it through OnCreateSelectIcon,
        /// and the Guild_Create_Select_Icon event replaces it.
        /// </summary>
        private string guildIcon;
        #endregion

        /// <summary>
        /// The tip objects below are deactivated by OnHide whenever the panel closes.
        /// </summary>
        [Header("Tips")]
        public GameObject[] tips;



        #region Part2

        [Header("主页")]
        //自身帮会主页数据
        public Text p2_textGuildName;
        public Text p2_textGuildPost;
        public Text p2_textGuildLevel;
        public Text p2_textGuildLeaderName;
        public Text p2_textPersonNumber;
        public Text p2_textGuildFund;
        public Text p2_textGuildFund2;
        public Image iconGuildWood;
        public Image iconGuildStone;
        public Image iconGuildBullion;
        public Text textGuildWood;
        public Text textGuildStone;
        public Text textGuildBullion;
        public Text p2_textGuildCost;
        public Text p2_textMyGuildCurrency;
        public Text p2_textBillboard;
        public Text p2_textBillboardEdit;
        public Button p2_buttonBillboardEditOpen;
        public GameObject p2_anchorBillboardEdit;
        public InputField billboardField;

        public Image imageIconMainPage;
        public Button buttonGaiMingMainPage;


        [Header("成员")]
        //左侧标签按钮
        public Toggle[] p2_toggles;
        /// <summary>
        /// Pages are matched by position with p2_toggles: toggle i calls Part2_ToggleSelect(i + 1),
        /// which activates p2_anchors[i].
        /// </summary>
        public GameObject[] p2_anchors;

        //成员管理
        public Button p2_buttonQuitGuild;
        public Button p2_buttonDissolveGuild;

        public Button p2_buttonGuildPermission;
        public Button p2_buttonRequestJoinList;
        public Button p2_buttonAutoAccept;

        public Image p2_imageHintMemberToggle;
        public Image p2_imageHintRequestListButton;
        public Image p2_signAutoAccept;
        public Text p2_textPersonCounter;

        public UIMembersMoreButtonsPanel membersMoreButtons;

        [Header("建筑")]
        //建筑页面
        public Button p2_buttonBuildingLevelup;

        //建筑标签按钮数据
        public Toggle[] p2_toggleBuildings;
        /// <summary>
        /// Level labels are indexed by building type minus one, the same indexing used for
        /// p2_toggleBuildings and p2_spriteBuildings.
        /// </summary>
        public Text[] p2_textBuildingLevelList;

        public Text p2_textBuildingTitle;
        public Text p2_textBuildingSummary;
        public Text p2_textBuildingDescription;
        public Text textNeedWoodPrice;
        public Text textNeedStonePrice;
        public Text textNeedBullionPrice;
        public Text textOwnWoodPrice;
        public Text textOwnStonePrice;
        public Text textOwnBullionPrice;
        public Image iconNeedWood;
        public Image iconNeedStone;
        public Image iconNeedBullion;
        public Image iconOwnWood;
        public Image iconOwnStone;
        public Image iconOwnBullion;


        public Image p2_imageBuilding;
        /// <summary>
        /// Building pictures are indexed by type minus one; P2_BuildingSelect reads the entry for
        /// whatever type it accepts from the building dictionary.
        /// </summary>
        public Sprite[] p2_spriteBuildings;

        //建筑升级前预览
        public Text p2_textUpInfo;

        [Header("修炼")]
        //修炼
        public UIGuildPracticeItem p2_practiceItemAttack;
        public UIGuildPracticeItem p2_practiceItemDefence;


        [Header("科技")]
        //科技
        public UIGuildScienceItem[] p2_scienceItemList;

        [Header("拍卖行")]
        //拍卖行
        public UIGuildAuctionItem p2_prefabAuctionItem;
        /// <summary>
        /// Preview of the selected auction item, filled by P2_OnAuctionItemSelect; its image is
        /// hidden when nothing is selected or the list is empty.
        /// </summary>
        public UIGuildAuctionItem p2_AuctionItemSelect;
        public Transform p2_containerAuctionItem;
        public Button p2_buttonAuctionBid;
        /// <summary>
        /// The input board is shown when the selected item's price is 0 or nothing is selected, and
        /// the my-price board is shown otherwise.
        /// </summary>
        public GameObject p2_PriceBoardInput;
        public GameObject p2_PriceBoardMy;
        public Button p2_buttonAuctionRecord;
        public Button p2_buttonAuctionRule;
        public Button p2_buttonBidAdd;
        public Button p2_buttonBidSubtract;
        public GameObject p2_boardAuctionRecord;
        public GameObject p2_boardAuctionRule;

        public Text p2_textAuctionItemSelectName;
        public Text p2_textAuctionItemSelectPriceMin;
        public Text p2_textAuctionItemSelectPriceBid;



        //拍卖行记录
        public UIGuildAuctionRecordItem p2_prefabAuctionRecordItem;
        public Transform p2_containerAuctionRecordItem;
        public Text textTime;

        public InputField p2_InputField;

        /// <summary>
        /// Auction bid state: Current is what the player would bid, Min is the lowest allowed bid
        /// and Bidded is the price already on the item; P2_UpdateBidButton compares all three.
        /// </summary>
        private int p2_priceAuctionItemCurrent = 0;
        private int p2_priceAuctionItemMin = 0;
        private int p2_priceAuctionItemBidded = 0;

        //成员列表
        public Transform p2_memberListContainer;
        public UIGuildMemberListItem p2_prefabMember;
        #endregion
        [Header("游戏猫")]
        public GameObject juanXiang;
        public GameObject juanXiangYuanbao;

        /// <summary>
        /// Selected building type, counted from 1; it stays 0 until a building toggle or tab 3
        /// selects one, and OnItemUpdate and P2_OnBuildingUpdate reuse it to redraw.
        /// </summary>
        private int p2_curBuildingSelect = 0;

        /// <summary>
        /// Live rows for the guild list, auction grid, auction records and members; each rebuild
        /// destroys the old GameObjects and clears the list before it instantiates new ones.
        /// </summary>
        private List<UIGuildListItem> p1_guildItemList = new List<UIGuildListItem>();
        private List<UIGuildAuctionItem> p2_uiAuctionItemList = new List<UIGuildAuctionItem>();
        private List<UIGuildAuctionRecordItem> p2_uiAuctionItemRecordList = new List<UIGuildAuctionRecordItem>();
        private List<UIGuildMemberListItem> p2_memberItemList = new List<UIGuildMemberListItem>();

        #region 通用
        /// <summary>
        /// Attaches all listeners; none of the GameEventManager subscriptions made here are removed
        /// anywhere in this class.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            juanXiang.SetActive(false);
            juanXiangYuanbao.SetActive(true);
            //通用
            buttonClose.onClick.AddListener(() => { HideSelf(); });
            // Draws the currency text once now, before any Currency_Changed event has arrived.
            OnCurrencyUpdate();
            GameEventManager.instance.AddEvent(GameEventEnum.Currency_Changed, OnCurrencyUpdate);
            GameEventManager.instance.AddEvent<BackPackAddResponse>(GameEventEnum.NewBackPackItem, OnItemUpdate);
            // Config entry 29 is parsed as the notice's character limit; a non-numeric value makes
            // int.Parse throw FormatException, and the rest of OnLoaded does not run.
            billboardField.characterLimit = int.Parse(GlobalDefManager.instance.GetDataByID(29).m_value);
            //创建帮会
            string guildCreateConsume = GlobalDefManager.instance.GetDataByID(28).m_value;
            string[] guildCreateConsumeArr = guildCreateConsume.Split(',');
            p1_textPriceCreateGuild.text = guildCreateConsumeArr[1];

            // Guild_Self_Update is subscribed twice, here by P1_MyGuildUpdate and below by
            // P2_OnMyGuildInfoUpdate, so one event refreshes both pages.
            GameEventManager.instance.AddEvent(GameEventEnum.Guild_List_Update, P1_OnGuildListUpdate);
            GameEventManager.instance.AddEvent<int>(GameEventEnum.Guild_Create_Response, P1_CreateResult);
            GameEventManager.instance.AddEvent(GameEventEnum.Guild_Self_Update, P1_MyGuildUpdate);
            // Each tab toggle acts only when it turns on; the off change caused by its partner
            // toggle is ignored.
            p1_toggleGuildList.onValueChanged.AddListener((bool state) =>
            {
                if (state)
                {
                    Part1_ToggleSelect(1);
                }
            });
            p1_toggleCreateGuild.onValueChanged.AddListener((bool state) =>
            {
                if (state)
                {
                    Part1_ToggleSelect(2);
                }
            });
            this.p1_ButtonRequestJoinGuildOnekey.onClick.AddListener(() =>
            {
                P1_RequestJoinGuildOneKey();
            });
            //主页数据
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Self_Update, P2_OnMyGuildInfoUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Members_Update, P2_OnMembersListUpdate);
            GameEventManager.Instance.AddEvent<MemberPanelInfoResponse>(GameEventEnum.Guild_Members_PanelInfo,
                                                               P2_OnMembersInfoUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Buildings_Update, P2_OnBuildingUpdate);
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.Guild_Practice_Update, P2_OnPracticeUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Science_Update, P2_OnScienceUpdate);
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.Guild_Science_Levelup, P2_OnScienceLevelup);
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Permission_Update, P2_OnPermissionUpdate);
            // The shared counter is copied into a fresh local on each pass, so each closure keeps
            // its own index; capturing sideToggleCounter itself would give every toggle its final
            // value.
            int sideToggleCounter = 0;
            foreach (Toggle toggle in p2_toggles)
            {
                int index = sideToggleCounter;
                toggle.onValueChanged.AddListener((bool state) =>
                {
                    if (state)
                    {
                        Part2_ToggleSelect(index + 1);
                    }
                });
                sideToggleCounter++;
            }
            p2_buttonGuildPermission.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_guild_permission_panel");
            });
            p2_buttonRequestJoinList.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_guild_request_join_panel");
            });
            // This only sends the switch request; the sign image is set only in
            // P2_OnPermissionUpdate.
            p2_buttonAutoAccept.onClick.AddListener(() =>
            {
                GuildInfoManager.instance.RequestPermissionModifyAutoJoinSwitch();
            });

            // Before asking for a level-up, the guild's stock is checked against the current
            // level's cost; when the building is missing from the dictionary or its def is not
            // found, the request is sent without that check.
            p2_buttonBuildingLevelup.onClick.AddListener(() =>
            {
                Dictionary<int, int> buildDic = GuildInfoManager.instance.GetBuildingDic();
                if (buildDic.ContainsKey(p2_curBuildingSelect))
                {
                    GuildarchitectureDef def = GuildarchitectureDefManager.Instance.GetDataByID(buildDic[p2_curBuildingSelect]);
                    if (def == null)
                    {
                        GuildInfoManager.instance.RequestBuildingLevelup(p2_curBuildingSelect);
                    }
                    else
                    {
                        GuildEntity guild = GuildInfoManager.instance.GetSelfGuildEntity();
                        // One short resource is enough to block: for example, wood 500 against a
                        // cost of 600 shows the tip even when stone and bullion are enough.
                        if (guild.wood < def.m_wood ||
                            guild.stone < def.m_stone ||
                            guild.bullion < def.m_bullion)
                        {
                            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180275));
                        }
                        else
                        {
                            GuildInfoManager.instance.RequestBuildingLevelup(p2_curBuildingSelect);
                        }
                    }
                }
                else
                {
                    GuildInfoManager.instance.RequestBuildingLevelup(p2_curBuildingSelect);
                }
            });
            // Uses the same per-pass copy as the side toggles; building toggle i selects building
            // type i + 1.
            int buildingToggleCounter = 0;
            foreach (Toggle toggle in p2_toggleBuildings)
            {
                int index = buildingToggleCounter;
                toggle.onValueChanged.AddListener((bool state) =>
                {
                    if (state)
                    {
                        P2_BuildingSelect(index + 1);
                    }
                });
                buildingToggleCounter++;
            }
            // Auction list events carry the end time used for the countdown, and bid updates carry
            // the new price.
            GameEventManager.Instance.AddEvent<long>(GameEventEnum.Guild_Auction_Item_List_Update, P2_OnAuctionItemListUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Auction_Item_Select, P2_OnAuctionItemSelect);
            GameEventManager.Instance.AddEvent<int>(GameEventEnum.Guild_Auction_Bid_Update, P2_OnAuctionItemBidUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Auction_Record_Update, P2_OnAuctionRecordUpdate);

            GameEventManager.Instance.AddEvent<string>(GameEventEnum.Guild_Create_Select_Icon, OnCreateSelectIcon);

            p2_buttonAuctionRecord.onClick.AddListener(() =>
             {
                 GuildInfoManager.instance.RequestAuctionItemRecord();
             });

            p2_InputField.onValueChanged.AddListener((string state) =>
            {
                OnAutionValueChange();
            });

            // Status 1 switches back to the create-and-join page at once; any other status leaves
            // the view unchanged.
            GameEventManager.instance.AddEvent<int>(GameEventEnum.Guild_Dissolve_Guild_Result, (status) =>
            {
                if (status == 1)
                {
                    anchorCreateAndJoinPanel.SetActive(true);
                    anchorSelfGuildPanel.SetActive(false);
                    P1_OnCreateAndJoinShow();
                }
            });


            buttonGaiMingMainPage.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_guild_modify_panel", 1);
            });

            // The popup catches a click anywhere on itself. If the topmost raycast hit differs
            // from the object the event already reached, the click is passed on to that hit, and
            // then the popup closes.
            AddEventTrigger(membersMoreButtons.gameObject, EventTriggerType.PointerClick, args =>
            {
                PointerEventData eventData = (PointerEventData)args;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(eventData, results);
                GameObject hited = eventData.pointerCurrentRaycast.gameObject;
                // The i < 1 bound limits forwarding to the first, topmost raycast result.
                for (int i = 0; i < results.Count && i < 1; i++)
                {
                    if (hited != results[i].gameObject)
                        ExecuteEvents.Execute(results[i].gameObject, eventData, ExecuteEvents.pointerClickHandler);
                }
                membersMoreButtons.gameObject.SetActive(false);
            });
            // Both apply-time events and Update redraw the join buttons through UpdateJoinButton.
            GameEventManager.Instance.AddEvent(GameEventEnum.Guild_Apply_Time, UpdateJoinButton);
            // Icon loads are asynchronous, so the sprites appear only when the loader's callbacks
            // run.
            SetDonatteIcon();
        }

        /// <summary>
        /// Called every frame from Update and on Guild_Apply_Time, it keeps the join buttons and
        /// row states in line with GuildInfoManager.CountDownGuildApply.
        /// </summary>
        private void UpdateJoinButton()
        {
            // With a guild already joined or an empty list, only the single-join button is hidden,
            // and the rows are left as they are.
            if (GuildInfoManager.instance.HasJoinedGuild() || p1_guildItemList == null || p1_guildItemList.Count == 0)
            {
                p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
                return;
            }
            // Key -1 in the countdown table applies UpdateJoinUI to every row and keeps the
            // single-join button hidden.
            if (GuildInfoManager.Instance.CountDownGuildApply.ContainsKey(-1))
            {
                p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
                foreach (var item in p1_guildItemList)
                {
                    item.UpdateJoinUI();
                }
            }
            else
            {
                p1_ButtonRequestJoinGuildOnekey.gameObject.SetActive(true);
                // With no selection (0), the single-join button keeps whatever visibility it
                // already had.
                if (selectGuildId != 0)
                {
                    if (GuildInfoManager.Instance.CountDownGuildApply.ContainsKey(selectGuildId))
                    {
                        p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
                    }
                    else
                    {
                        p1_ButtonRequestJoinGuild.gameObject.SetActive(true);
                    }
                }
                // Rows whose guild id has a countdown entry get UpdateJoinUI, and the rest get
                // ResetJoinUI.
                foreach (var item in p1_guildItemList)
                {
                    long id = item.guildId;
                    if (GuildInfoManager.Instance.CountDownGuildApply.ContainsKey(id))
                    {
                        item.UpdateJoinUI();
                    }
                    else
                    {
                        item.ResetJoinUI();
                    }
                }
            }

        }

        /// <summary>
        /// Opens the shared currency panel, which OnHide closes again; also puts the create icon
        /// back to its default name and sends Guild_Audit_List_Hint_Close with 1.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
            OnCreateSelectIcon("bhtb_1");
            GameEventManager.Instance.OnEvent(GameEventEnum.Guild_Audit_List_Hint_Close, 1);
        }

        /// <param name="_args">1 帮会入口 0或2 主页</param>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // The default page is 2. A failed parse leaves 0, which the next check also maps to 2.
            int enterIndex = 2;
            if (_args.Length > 0)
            {
                int.TryParse(_args[0].ToString(), out enterIndex);
            }
            // Values of 0 or above 2 become 2; a negative value reaches the default case and hides
            // the panel.
            if (enterIndex == 0 || enterIndex > 2)
            {
                enterIndex = 2;
            }
            // A player without a guild goes to page 1 even when page 2 was asked for; for example,
            // the "2" sent by P2_OnMyGuildInfoUpdate after the entity is gone ends on page 1.
            if (enterIndex == 2 && !GuildInfoManager.instance.HasJoinedGuild())
            {
                enterIndex = 1;
            }
            int subTab = 0;
            // A second argument must be a boxed int: the cast is an unboxing and throws
            // InvalidCastException for other types, such as a string.
            if (_args.Length == 2)
            {
                subTab = (int)_args[1];
            }

            switch (enterIndex)
            {
                case 1:
                    anchorCreateAndJoinPanel.SetActive(true);
                    anchorSelfGuildPanel.SetActive(false);
                    P1_OnCreateAndJoinShow();
                    break;
                case 2:
                    anchorCreateAndJoinPanel.SetActive(false);
                    anchorSelfGuildPanel.SetActive(true);
                    P2_OnSelfGuildShow();
                    break;
                case 7:
                    anchorCreateAndJoinPanel.SetActive(false);
                    anchorSelfGuildPanel.SetActive(true);
                    Part2_ToggleSelect(7);
                    break;
                default:
                    HideSelf();
                    break;
            }
            // Three arguments force the self-guild page after the switch above has already run,
            // leaving only the seventh side toggle visible and its page open.
            if (_args.Length == 3)
            {
                anchorCreateAndJoinPanel.SetActive(false);
                anchorSelfGuildPanel.SetActive(true);

                foreach (Toggle item in p2_toggles)
                {
                    item.gameObject.SetActive(false);
                }
                p2_toggles[6].gameObject.SetActive(true);
                Part2_ToggleSelect(7);
            }
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            for (int i = 0; i < tips.Length; i++)
            {
                tips[i].gameObject.SetActive(false);
            }
            UIManager.Instance.HideUI("ui_currency_panel");
        }

        /// <summary>
        /// Shows the value from GetGuildAwardPoint, while P2_OnMyGuildInfoUpdate writes currency
        /// type 2000009 into the same text, so whichever runs last decides what is shown.
        /// </summary>
        private void OnCurrencyUpdate()
        {
            p2_textMyGuildCurrency.text = GuildInfoManager.instance.GetGuildAwardPoint().ToString();
        }

        /// <summary>
        /// Any backpack addition re-renders the selected building, so its cost and owned-resource
        /// texts are redrawn; the message itself is not read.
        /// </summary>
        private void OnItemUpdate(BackPackAddResponse msg)
        {
            P2_BuildingSelect(p2_curBuildingSelect);
        }

        /// <summary>
        /// 加载捐赠图标
        /// </summary>
        private void SetDonatteIcon()
        {
            // Config entry 37 lists three goods ids, read in order as wood, stone and bullion.
            // Each icon is loaded twice: once for the home page and once for the need and own
            // pairs on the building page.
            string donate = GlobalDefManager.instance.GetDataByID(37).m_value;
            string[] donates = donate.Split(',');
            GoodsDef wood = GoodsDefManager.instance.GetDataByID(int.Parse(donates[0]));
            ResourceManager.instance.LoadSpriteAsset(wood.m_icon, sprite =>
            {
                iconGuildWood.sprite = sprite;
            });
            GoodsDef stone = GoodsDefManager.instance.GetDataByID(int.Parse(donates[1]));
            ResourceManager.instance.LoadSpriteAsset(stone.m_icon, sprite =>
            {
                iconGuildStone.sprite = sprite;
            });
            GoodsDef bullion = GoodsDefManager.instance.GetDataByID(int.Parse(donates[2]));
            ResourceManager.instance.LoadSpriteAsset(bullion.m_icon, sprite =>
            {
                iconGuildBullion.sprite = sprite;
            });

            ResourceManager.instance.LoadSpriteAsset(wood.m_icon, sprite =>
            {
                iconNeedWood.sprite = sprite;
                iconOwnWood.sprite = sprite;
            });
            ResourceManager.instance.LoadSpriteAsset(stone.m_icon, sprite =>
            {
                iconNeedStone.sprite = sprite;
                iconOwnStone.sprite = sprite;
            });
            ResourceManager.instance.LoadSpriteAsset(bullion.m_icon, sprite =>
            {
                iconNeedBullion.sprite = sprite;
                iconOwnBullion.sprite = sprite;
            });
        }
        #endregion

        #region P1 未加入帮会界面功能

        /// <summary>
        /// Resets the page to the guild-list tab and hides the create tab when the player already
        /// has a guild.
        /// </summary>
        private void P1_OnCreateAndJoinShow()
        {
            p1_toggleCreateGuild.isOn = false;
            // Part1_ToggleSelect(1) is also called directly, because the toggle listener runs only
            // when isOn actually changes.
            p1_toggleGuildList.isOn = true;
            Part1_ToggleSelect(1);
            //判断是否拥有帮会
            bool hasGuild = GuildInfoManager.Instance.HasJoinedGuild();
            p1_toggleCreateGuild.gameObject.SetActive(!hasGuild);
        }

        /// <summary>
        /// 帮会创建和加入面板切换
        /// </summary>
        /// <param name="index">1:帮会列表，2:创建帮会</param>
        private void Part1_ToggleSelect(int index)
        {
            // 帮会列表
            if (index == 1)
            {
                // The search text is cleared and the list re-requested only while the
                // create-and-join page is active; otherwise only the sub-anchors switch.
                if (anchorCreateAndJoinPanel.activeSelf)
                {
                    p1_searchText.text = string.Empty;
                    P1_ClearGuildList();
                    GuildInfoManager.instance.RequestGuildList();
                }
                p1_anchorJoinGuild.SetActive(true);
                p1_anchorCreateGuild.SetActive(false);
            }
            else if (index == 2)
            {
                p1_anchorJoinGuild.SetActive(false);
                p1_anchorCreateGuild.SetActive(true);
            }
        }

        /// <summary>
        /// 更新帮会列表数据
        /// </summary>
        private void P1_OnGuildListUpdate()
        {
            // Rebuilds the whole list from GuildInfoManager's cache each time, so rows from an
            // earlier list or a search are removed first.
            P1_ClearGuildList();
            List<GuildEntity> list = GuildInfoManager.instance.GetGuildList();
            // The one-key button shows only while no one-key request has been sent and the player
            // has no guild.
            if (!hasRequestJoinGuildByOneKey && !GuildInfoManager.instance.HasJoinedGuild())
            {
                this.p1_ButtonRequestJoinGuildOnekey.gameObject.SetActive(true);
            }
            else
            {
                this.p1_ButtonRequestJoinGuildOnekey.gameObject.SetActive(false);
            }
            // An empty or null list hides the join preview and stops here.
            if (list == null || list.Count <= 0)
            {
                p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
                imageGuildIconJoin.gameObject.SetActive(false);
                return;
            }
            foreach (var item in list)
            {
                UIGuildListItem uiitem = Instantiate(p1_prefabGuildItem);
                Toggle toggle = uiitem.GetComponent<Toggle>();
                // The listener is attached before UpdateItem, so turning the toggle on below
                // already reaches OnGuildSelect.
                toggle.onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        OnGuildSelect(item, uiitem);
                    }
                });
                // Rows that UpdateItem rejects are destroyed and never enter p1_guildItemList.
                if (uiitem.UpdateItem(item))
                {
                    // With no prior selection, the first accepted row is selected; otherwise the
                    // row matching selectGuildId is selected again. Invoke runs OnGuildSelect even
                    // when isOn was already true and raised no event.
                    if (selectGuildId == 0)
                    {
                        selectGuildId = uiitem.guildId;
                        toggle.isOn = true;
                        toggle.onValueChanged.Invoke(true);
                    }
                    else if (selectGuildId == uiitem.guildId)
                    {
                        toggle.isOn = true;
                        toggle.onValueChanged.Invoke(true);
                    }
                    p1_guildItemList.Add(uiitem);
                    // SetParent keeps the world transform by default, which can change localScale,
                    // so the scale is reset to one afterward.
                    uiitem.transform.SetParent(p1_GuildListContainer);
                    uiitem.transform.localScale = Vector3.one;
                    uiitem.gameObject.SetActive(true);
                }
                else
                {
                    Destroy(uiitem.gameObject);
                }
            }
        }

        // 一键申请
        private void P1_RequestJoinGuildOneKey()
        {
            // With no rows there is nothing to apply to, so only a tip is shown and the one-key
            // flag stays false.
            if (p1_guildItemList == null || p1_guildItemList.Count == 0)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010047));
                return;
            }

            // The flag is set before the request, so later list rebuilds keep the one-key button
            // hidden.
            hasRequestJoinGuildByOneKey = true;
            if (p1_guildItemList != null)
            {
                List<long> idList = new List<long>();
                foreach (var item in p1_guildItemList)
                {
                    idList.Add(item.guildId);
                    item.UpdateJoinUI();
                }
                // All listed guild ids go out in one request with the argument 2, and each row
                // switches to its join state right away.
                GuildInfoManager.Instance.RequestJoinGuild(idList, 2);
            }
            p1_ButtonRequestJoinGuildOnekey.gameObject.SetActive(false);
            p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
        }

        /// <summary>
        /// 创建帮会按钮
        /// </summary>
        public void P1_CreateGuild()
        {
            // Only a null or empty name is rejected here; the text is otherwise sent exactly as
            // typed.
            string guildName = p1_textGuildName.text;
            if (string.IsNullOrEmpty(guildName))
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1350037));
                return;
            }
            string guildCreateConsume = GlobalDefManager.instance.GetDataByID(28).m_value;
            string[] guildCreateConsumeArr = guildCreateConsume.Split(',');
            // For example, "1001,500" gives type 1001 and count 500, so a balance of 499 shows the
            // tip. TryParse leaves 0 on bad config, and then any balance passes the check.
            int.TryParse(guildCreateConsumeArr[0], out int moneyType);
            int.TryParse(guildCreateConsumeArr[1], out int moneytCount);
            long currval = CurrencyManager.Instance.GetCurrencyByType(moneyType);
            if (currval < moneytCount)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1310014));
                return;
            }
            GuildInfoManager.instance.RequestCreateGuild(p1_textGuildName.text, guildIcon, textXuanyanCreate.text);
        }

        /// <summary>
        /// 选择创建帮会图片
        /// </summary>
        /// <param name="selectName"></param>
        public void OnCreateSelectIcon(string selectName)
        {
            // The name is stored first, so P1_CreateGuild sends the newest choice even before the
            // sprite finishes loading.
            guildIcon = selectName;
            ResourceManager.instance.LoadSpriteAsset(selectName, sprite =>
            {
                imageGuildIconCreate.sprite = sprite;
            });
        }

        /// <summary>
        /// 帮会创建反馈
        /// </summary>
        /// <param name="result"></param>
        private void P1_CreateResult(int result)
        {

        }

        /// <summary>
        /// 自身帮会信息更新
        /// </summary>
        private void P1_MyGuildUpdate()
        {
            // Each call returns the page to the list tab and hides the create tab once a guild
            // exists.
            bool hasGuild = GuildInfoManager.instance.HasJoinedGuild();
            p1_toggleCreateGuild.gameObject.SetActive(!hasGuild);
            p1_toggleCreateGuild.isOn = false;
            p1_toggleGuildList.isOn = true;
            // Only a change from no guild to a guild, while this panel is showing, reopens it on
            // page 2; the state saved below keeps later updates with the same result from
            // reopening it again.
            if (!hasJoinedGuildState && hasGuild && UIManager.Instance.IsShowPanel("ui_guild_panel"))
            {
                HideSelf();
                UIManager.Instance.ShowUI("ui_guild_panel", "2");
            }
            hasJoinedGuildState = hasGuild;
        }

        /// <summary>
        /// 清空帮会列表
        /// </summary>
        private void P1_ClearGuildList()
        {
            // Destroy removes the rows at the end of the frame, but clearing the list stops this
            // class from reaching them at once.
            foreach (var item in p1_guildItemList)
            {
                Destroy(item.gameObject);
            }
            p1_guildItemList.Clear();
        }

        #region 本地搜索
        /// <summary>
        /// 本地搜索输入
        /// </summary>
        public void P1_OnLocalGuildSearchInput(string searchText)
        {
            // State 0 (blank input) restores the full list, 1 shows only the matches, and 2
            // empties the list and hides both join buttons.
            int state = SearchGuild(searchText, out List<GuildEntity> list);
            if (state == 0)
            {
                P1_OnGuildListUpdate();
            }
            if (state == 1)
            {
                P1_ClearGuildList();
                foreach (var item in list)
                {
                    // Unlike the full rebuild, here the listener is added after UpdateItem and the
                    // selected toggle is set without Invoke, so OnGuildSelect runs only if isOn
                    // actually changes.
                    UIGuildListItem uiitem = Instantiate(p1_prefabGuildItem);
                    if (uiitem.UpdateItem(item))
                    {
                        Toggle toggle = uiitem.GetComponent<Toggle>();
                        toggle.onValueChanged.AddListener((bool value) =>
                        {
                            if (value)
                            {
                                OnGuildSelect(item, uiitem);
                            }
                        });
                        if (selectGuildId == 0)
                        {
                            selectGuildId = uiitem.guildId;
                            toggle.isOn = true;
                        }
                        else if (selectGuildId == uiitem.guildId)
                        {
                            toggle.isOn = true;
                        }
                        p1_guildItemList.Add(uiitem);
                        uiitem.transform.SetParent(p1_GuildListContainer);
                        uiitem.transform.localScale = Vector3.one;
                        uiitem.gameObject.SetActive(true);
                    }
                    else
                    {
                        Destroy(uiitem.gameObject);
                    }
                }
            }
            if (state == 2)
            {
                P1_ClearGuildList();
                p1_ButtonRequestJoinGuildOnekey.gameObject.SetActive(false);
                p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
            }
        }

        private void OnGuildSelect(GuildEntity guildEntity, UIGuildListItem guildListItem)
        {
            // The id is remembered so that list rebuilds and UpdateJoinButton can find the same
            // guild again.
            selectGuildId = guildEntity.guildEntutyId;

            // Clearing the old listeners keeps exactly one join action, bound to the latest
            // selection; without this, one click would also act on every guild selected before.
            p1_ButtonRequestJoinGuild.onClick.RemoveAllListeners();
            textXuanyanJoin.text = guildEntity.declaration;
            textGuildOwer.text = guildEntity.guildBadgeName;
            // The join button is hidden when the row reports isReqJoin.
            p1_ButtonRequestJoinGuild.gameObject.SetActive(!guildListItem.isReqJoin);
            imageGuildIconJoin.gameObject.SetActive(true);
            ResourceManager.instance.LoadSpriteAsset(guildEntity.guildIcon, sprite =>
            {
                imageGuildIconJoin.sprite = sprite;
            });

            this.p1_ButtonRequestJoinGuild.onClick.AddListener(() =>
            {
                // Joins through the row with the argument 1, then hides the button so it cannot be
                // pressed twice.
                guildListItem.RequestJoin(1);
                p1_ButtonRequestJoinGuild.gameObject.SetActive(false);
            });

        }

        /// <summary>
        /// Filters GuildInfoManager's cached list by a case-sensitive, ordinal substring match on
        /// guildName; for example, "Moon" matches "Moonlight" but not "moonlight". Returns 0 for
        /// blank input with list left null, 1 when there are matches, and 2 when none match.
        /// </summary>
        private int SearchGuild(string searchText, out List<GuildEntity> list)
        {
            int state = 1;
            list = null;
            // Whitespace-only input counts as blank, so "   " brings back the full list.
            if (string.IsNullOrWhiteSpace(searchText))
            {
                state = 0;
            }
            else
            {
                list = new List<GuildEntity>();
                List<GuildEntity> entityList = GuildInfoManager.instance.GetGuildList();
                foreach (var item in entityList)
                {
                    if (item.guildName.Contains(searchText))
                    {
                        list.Add(item);
                    }
                }
                if (list.Count == 0)
                {
                    state = 2;
                }
            }
            return state;

        }
        #endregion

        /// <summary>
        /// 打开选择帮会图标
        /// </summary>
        public void OnClickSelectIcon()
        {
            UIManager.Instance.ShowUI("ui_guild_selectIcon_panel");
        }
        #endregion

        #region P2 已加入帮会主页面功能
        /// <summary>
        /// 返回按钮
        /// </summary>
        public void P2_BackList()
        {
            // Reopens the panel with "1", which OnShow maps to the create-and-join page.
            HideSelf();
            UIManager.Instance.ShowUI("ui_guild_panel", "1");
        }

        /// <summary>
        /// 去帮会领地
        /// </summary>
        public void P2_GotoGuildLand()
        {
            // Asks for the map transfer and closes the panel without waiting for a reply.
            SceneManager.instance.RequestTransfertoMap(GameDefine.GUILD_MAP_ID_COMMON);
            HideSelf();
        }

        /// <summary>
        /// 捐赠
        /// </summary>
        public void OnClickDonate()
        {
            // The donate message is built and sent straight over the TCP connection with
            // donateType 1; OnClickDonateAll does the same with 2, and neither checks anything
            // locally first.
            ReqGuildDonateMessage msg = new ReqGuildDonateMessage();
            msg.donateType = 1;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 捐赠全部
        /// </summary>
        public void OnClickDonateAll()
        {
            ReqGuildDonateMessage msg = new ReqGuildDonateMessage();
            msg.donateType = 2;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 打开元宝捐赠
        /// </summary>
        public void OnClickDonateYuanbao()
        {
            UIManager.Instance.ShowUI("ui_guild_donate_yuanbao");
        }

        /// <summary>
        /// 打开公告修改
        /// </summary>
        public void P2_BillboardEditOpen()
        {
            // The edit text is filled from the cached guild entity every time the editor opens.
            p2_anchorBillboardEdit.SetActive(true);
            GuildEntity info = GuildInfoManager.instance.GetSelfGuildEntity();
            p2_textBillboardEdit.text = info.guildNotice;
        }

        /// <summary>
        /// 公告修改应用
        /// </summary>
        public void P2_BillboardEditApply()
        {
            // The editor closes before the request is sent; p2_textBillboard itself is rewritten
            // only by P2_OnMyGuildInfoUpdate.
            p2_anchorBillboardEdit.SetActive(false);
            string msg = p2_textBillboardEdit.text;
            GuildInfoManager.Instance.RequestGuildUpdateNotice(msg);
        }

        /// <summary>
        /// 关闭公告修改
        /// </summary>
        public void P2_BillboardEditOpenClose()
        {
            p2_anchorBillboardEdit.SetActive(false);
        }

        /// <summary>
        /// 解散帮会
        /// </summary>
        public void P2_DissolveGuild()
        {
            GuildInfoManager.instance.RequestDissolveGuild();
        }

        /// <summary>
        /// 退出帮会
        /// </summary>
        public void P2_QuitGuild()
        {
            GuildInfoManager.Instance.RequestQuitGuild();
        }

        /// <summary>
        /// 已加入帮会打开
        /// </summary>
        private void P2_OnSelfGuildShow()
        {
            // Shows every side toggle again, undoing the single-tab mode that OnShow sets up for
            // three arguments.
            foreach (Toggle item in p2_toggles)
            {
                item.gameObject.SetActive(true);
            }
            // The page is chosen directly and the toggle set afterward; if toggle 0 was off, its
            // listener then calls Part2_ToggleSelect(1) a second time.
            Part2_ToggleSelect(1);
            p2_toggles[0].isOn = true;
            p2_anchorBillboardEdit.SetActive(false);

            GuildMember member = GuildInfoManager.instance.GetSelfMemberInfo();
            GuildMember guildMem = GuildInfoManager.instance.GetSelfMemberInfo();
            // The join-request list button appears only for the UNIONBADGE and UNIONPROBADGE
            // posts.
            if (guildMem.member_post == GuildPost.UNIONBADGE || guildMem.member_post == GuildPost.UNIONPROBADGE)
            {
                p2_buttonRequestJoinList.gameObject.SetActive(true);
            }
            else
            {
                p2_buttonRequestJoinList.gameObject.SetActive(false);
            }
            GuildInfoManager.instance.RequestPermissionList();
        }

        /// <summary>
        /// 自己帮会数据更新
        /// </summary>
        private void P2_OnMyGuildInfoUpdate()
        {
            // A null entity means there is no guild data: if the panel is visible it reopens with
            // "2", and OnShow routes that to page 1 when HasJoinedGuild is false.
            GuildEntity entity = GuildInfoManager.instance.GetSelfGuildEntity();
            GuildMember member = GuildInfoManager.instance.GetSelfMemberInfo();
            if (entity == null)
            {
                if (UIManager.Instance.IsShowPanel("ui_guild_panel"))
                {
                    HideSelf();
                    UIManager.Instance.ShowUI("ui_guild_panel", "2");
                }
                return;
            }

            ResourceManager.instance.LoadSpriteAsset(entity.guildIcon, sprite =>
            {
                imageIconMainPage.sprite = sprite;
            });



            p2_textGuildName.text = entity.guildName;
            p2_textGuildPost.text = StringMananger.instance.GetGuildPostName(member.member_post);
            p2_textGuildLevel.text = entity.guildLevel.ToString();
            p2_textGuildLeaderName.text = entity.guildBadgeName.ToString();
            // Shown as current members over the cap, for example 18/30.
            p2_textPersonNumber.text = string.Format("{0}/{1}", entity.guildPerson, entity.guildPersonNumUp);
            p2_textGuildFund.text = entity.money.ToString();
            p2_textGuildFund2.text = p2_textGuildFund.text;

            textGuildWood.text = entity.wood.ToString();
            textGuildStone.text = entity.stone.ToString();
            textGuildBullion.text = entity.bullion.ToString();

            // The daily fund cost comes from the GuildbossDef keyed by guild level; a missing row
            // shows "-" and logs.
            GuildbossDef sceneConfig = GuildbossDefManager.Instance.GetDataByID(entity.guildLevel);
            if (sceneConfig != null)
            {
                p2_textGuildCost.text = sceneConfig.m_fund_cost_perday.ToString();
            }
            else
            {
                p2_textGuildCost.text = "-";
                Debug.Log("帮会配置读取失败");
            }
            // Writes currency type 2000009 into the same text that OnCurrencyUpdate fills.
            p2_textMyGuildCurrency.text = CurrencyManager.Instance.GetCurrencyByType(2000009).ToString();
            p2_textBillboard.text = entity.guildNotice;

            GuildMember guildMem = GuildInfoManager.instance.GetSelfMemberInfo();
            if (guildMem.member_post == GuildPost.UNIONBADGE || guildMem.member_post == GuildPost.UNIONPROBADGE)
            {
                p2_buttonRequestJoinList.gameObject.SetActive(true);
            }
            else
            {
                p2_buttonRequestJoinList.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 成员界面显示
        /// </summary>
        private void P2_OnMembersListUpdate()
        {
            // The list is cleared first, so leaving the guild also leaves an empty member list.
            P2_ClearMemberList();
            if (!GuildInfoManager.instance.HasJoinedGuild())
            {
                return;
            }
            GuildEntity guild = GuildInfoManager.instance.GetSelfGuildEntity();
            List<GuildMemberItem> memberList = GuildInfoManager.instance.GetSelfMemberList();
            //创建prefab
            foreach (var item in memberList)
            {
                UIGuildMemberListItem uiitem = GameObject.Instantiate<UIGuildMemberListItem>(p2_prefabMember);
                // Rows are built from each entry's targetMember, and rejected rows are destroyed.
                if (uiitem.UpdateItem(item.targetMember))
                {
                    p2_memberItemList.Add(uiitem);
                    uiitem.transform.SetParent(p2_memberListContainer);
                    uiitem.transform.localScale = Vector3.one;
                    uiitem.gameObject.SetActive(true);
                }
                else
                {
                    Destroy(uiitem.gameObject);
                }
            }
            // Exactly one member shows dissolve instead of quit; any other count, including 0,
            // shows quit.
            if (memberList.Count == 1)
            {
                p2_buttonQuitGuild.gameObject.SetActive(false);
                p2_buttonDissolveGuild.gameObject.SetActive(true);
            }
            else
            {
                p2_buttonQuitGuild.gameObject.SetActive(true);
                p2_buttonDissolveGuild.gameObject.SetActive(false);
            }

            //调整容器大小
            GridLayoutGroup grid = p2_memberListContainer.GetComponent<GridLayoutGroup>();
            // Height is cell height times item count, plus spacing between items, plus top
            // padding. For example, 3 items with cell 100, spacing 10 and padding 5 give 300 + 20
            // + 5 = 325.
            float sizeY = grid.cellSize.y * p2_memberItemList.Count + grid.spacing.y * (p2_memberItemList.Count - 1) +
                          grid.padding.top;
            grid.GetComponent<RectTransform>().sizeDelta = new Vector2(0, sizeY);
            p2_textPersonNumber.text = string.Format("{0}/{1}", guild.guildPerson, guild.guildPersonNumUp);
            int number = 0;
            // The online count comes from the online_state flags in the member list, not from the
            // accepted rows.
            foreach (var item in memberList)
            {
                if (item.targetMember.online_state)
                    number++;
            }
            p2_textPersonCounter.text = string.Format("{0}", number);
        }

        /// <summary>
        /// Activates the popup buttons listed for the chosen player. Indices follow the hierarchy
        /// order from GetComponentsInChildren(true), which includes inactive buttons, so this fixed
        /// mapping needs at least 11 buttons in that order.
        /// </summary>
        private void P2_OnMembersInfoUpdate(MemberPanelInfoResponse response)
        {
            Button[] buttons = membersMoreButtons.GetComponentsInChildren<Button>(true);
            // All buttons are hidden first, so buttons shown for a previous player do not stay
            // visible.
            foreach (Button button in buttons)
            {
                button.gameObject.SetActive(false);
            }
            foreach (var item in response.type)
            {
                switch (item)
                {
                    case Person_Button_Type.Team_Join:
                        buttons[0].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.Friend_Add:
                        buttons[1].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.Common_Send_Message:
                        buttons[2].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.Common_View_Equip:
                        buttons[3].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.Up_Post:
                        buttons[4].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.Drop_Out:
                        buttons[5].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.Kick_Out:
                        buttons[6].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.PJZJ:
                        buttons[7].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.JiangXing:
                        buttons[8].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.JiangHun:
                        buttons[9].gameObject.SetActive(true);
                        break;
                    case Person_Button_Type.TransferGuildBadge:
                        buttons[10].gameObject.SetActive(true);
                        break;
                }
            }
            // playerId is handed to the popup before it is shown.
            membersMoreButtons.playerId = response.playerId;
            membersMoreButtons.gameObject.SetActive(true);
        }

        private void P2_OnMemberAuditListUpdate()
        {

        }

        /// <summary>
        /// Sets three controls from the player's post and the vice-leader flags. Because &amp;&amp;
        /// binds tighter than ||, UNIONBADGE always qualifies, and UNIONPROBADGE qualifies only
        /// when the matching flag is true.
        /// </summary>
        private void P2_OnPermissionUpdate()
        {
            AutomaticHelpCondition autoJoin = GuildInfoManager.Instance.GetPermissionAutoJoin();
            GuildJurisdiction viceLeader = GuildInfoManager.Instance.GetPermissionViceLeader();
            var post = GuildInfoManager.instance.GetSelfMemberInfo()?.member_post;
            GuildMember member = GuildInfoManager.instance.GetSelfMemberInfo();
            if (member.member_post == GuildPost.UNIONBADGE ||
                member.member_post == GuildPost.UNIONPROBADGE && viceLeader.updateNotice)
            {
                p2_buttonBillboardEditOpen.gameObject.SetActive(true);
            }
            else
            {
                p2_buttonBillboardEditOpen.gameObject.SetActive(false);
            }

            if (member.member_post == GuildPost.UNIONBADGE ||
                member.member_post == GuildPost.UNIONPROBADGE && viceLeader.automaticHelp)
            {
                p2_buttonAutoAccept.gameObject.SetActive(true);
                // The sign is enabled only when the auto-join flag equals 2.
                p2_signAutoAccept.enabled = autoJoin.flag == 2;
            }
            else
            {
                p2_buttonAutoAccept.gameObject.SetActive(false);
            }

            if (member.member_post == GuildPost.UNIONBADGE ||
                member.member_post == GuildPost.UNIONPROBADGE && viceLeader.upGuildLevel)
            {
                p2_buttonBuildingLevelup.gameObject.SetActive(true);
            }
            else
            {
                p2_buttonBuildingLevelup.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 设施更新处理
        /// </summary>
        private void P2_OnBuildingUpdate()
        {
            // Building keys are types counted from 1. The index key − 1 is checked against the
            // toggle array, so key 0 or a key past its end is skipped.
            Dictionary<int, int> buildDic = GuildInfoManager.instance.GetBuildingDic();
            foreach (var kvp in buildDic)
            {
                int index = kvp.Key - 1;
                if (index >= 0 && index < p2_toggleBuildings.Length)
                {
                    GuildarchitectureDef def = GuildarchitectureDefManager.Instance.GetDataByID(kvp.Value);
                    if (def != null)
                    {
                        // The label is the level followed by a localized suffix; level 3 gives "3"
                        // plus that text.
                        p2_textBuildingLevelList[index].text = def.m_level + Helper.GetLanguage(50020002);
                    }
                }
            }
            // Afterward the selected building and the home page are redrawn, since both show guild
            // resources.
            P2_BuildingSelect(p2_curBuildingSelect);
            P2_OnMyGuildInfoUpdate();

        }

        /// <summary>
        /// 设施界面选择处理
        /// </summary>
        /// <param name="type"></param>
        private void P2_BuildingSelect(int type)
        {
            // The type is stored before it is checked, so an unknown type still becomes the
            // current selection.
            p2_curBuildingSelect = type;

            Dictionary<int, int> buildDic = GuildInfoManager.instance.GetBuildingDic();
            // Unknown types and missing defs return early and leave the previous picture and texts
            // in place.
            if (buildDic.ContainsKey(type))
            {
                GuildarchitectureDef info = GuildarchitectureDefManager.Instance.GetDataByID(buildDic[type]);
                if (info == null)
                {
                    return;
                }
                p2_imageBuilding.sprite = p2_spriteBuildings[((type - 1))];
                SetBuildingPrice(info);

                // For m_type 1 buildings, the description adds the boss level for the next guild
                // level; at level 4, the GuildbossDef for 5 is read and its monster's m_level is
                // appended.
                if (info.m_type == 1)
                {
                    GuildbossDef next = GuildbossDefManager.Instance.GetDataByID(info.m_level + 1);
                    if (next != null)
                    {
                        MonsterDef nextMonster = MonsterDefManager.Instance.GetDataByID(next.m_boss_id);
                        int level = nextMonster.m_level;
                        p2_textBuildingDescription.text = Helper.GetLanguage(info.m_description) + "\n" + Helper.GetLanguage(50010048) + level + Helper.GetLanguage(50020002);
                    }
                    else
                    {
                        p2_textBuildingDescription.text = Helper.GetLanguage(info.m_description);
                    }
                }
                else
                {
                    p2_textBuildingDescription.text = Helper.GetLanguage(info.m_description);
                }
                p2_textBuildingSummary.text = Helper.GetLanguage(info.m_summary);

                // Title pattern is name (level + suffix); for example, level 4 gives the name
                // followed by "(4" plus the suffix text and ")".
                p2_textBuildingTitle.text = string.Format("{0} ({1}{2})", StringMananger.instance.GetGuildBuildingName(type), info.m_level.ToString(), Helper.GetLanguage(50020002));
            }
        }

        private void SetBuildingPrice(GuildarchitectureDef def)
        {
            // The need texts are filled before the entity check, so they update even when the
            // guild entity is missing.
            textNeedWoodPrice.text = def.m_wood.ToString();
            textNeedStonePrice.text = def.m_stone.ToString();
            textNeedBullionPrice.text = def.m_bullion.ToString();

            GuildEntity entity = GuildInfoManager.instance.GetSelfGuildEntity();
            if (entity == null)
            {
                Debug.Log("找不到帮会对象");
                return;
            }
            int wood = entity.wood;
            int stone = entity.stone;
            int bullion = entity.bullion;
            textOwnWoodPrice.text = wood.ToString();
            textOwnStonePrice.text = stone.ToString();
            textOwnBullionPrice.text = bullion.ToString();
            // Owned amounts are white when they cover the cost and red otherwise; 800 stone
            // against a cost of 900 shows red.
            if (wood >= def.m_wood)
            {
                textOwnWoodPrice.color = Color.white;
            }
            else
            {
                textOwnWoodPrice.color = Color.red;
            }
            if (stone >= def.m_stone)
            {
                textOwnStonePrice.color = Color.white;
            }
            else
            {
                textOwnStonePrice.color = Color.red;
            }
            if (bullion >= def.m_bullion)
            {
                textOwnBullionPrice.color = Color.white;
            }
            else
            {
                textOwnBullionPrice.color = Color.red;
            }

            // m_type 1 buildings show no upgrade preview; other types format the next level, so
            // level 2 passes 3.
            if (def.m_type == 1)
            {
                p2_textUpInfo.text = string.Empty;
            }
            else
            {
                p2_textUpInfo.text = string.Format(Helper.GetLanguage(1350187), def.m_level + 1);
            }
        }

        /// <summary>
        /// 修炼处理器
        /// </summary>
        /// <param name="sourceType"></param>
        private void P2_OnPracticeUpdate(int sourceType)
        {
            // The event argument is not used; both practice items are refreshed from cached data.
            GuildPractice type1 = GuildInfoManager.instance.GetGuildPracticeAttack();
            GuildPractice type2 = GuildInfoManager.instance.GetGuildPracticeDefence();

            p2_practiceItemAttack.UpdateItem(type1);
            p2_practiceItemDefence.UpdateItem(type2);

        }

        /// <summary>
        /// 科技处理
        /// </summary>
        private void P2_OnScienceUpdate()
        {
            // Science keys are slots counted from 1. A key outside the item array throws, and the
            // catch inside the loop logs it while later entries still update.
            Dictionary<int, GuildScience> dic = GuildInfoManager.instance.GetGuildScience();
            foreach (var item in dic)
            {
                try
                {
                    p2_scienceItemList[item.Key - 1].UpdateItem(item.Value);

                }
                catch
                {
                    Debug.Log("帮会科技数据有误，检查");
                }
            }
        }

        private void P2_OnScienceLevelup(int type)
        {
            Dictionary<int, GuildScience> dic = GuildInfoManager.instance.GetGuildScience();
            try
            {
                // A missing key in the dictionary and an out-of-range slot are both caught and
                // logged.
                p2_scienceItemList[type - 1].UpdateItem(dic[type]);
            }
            catch
            {
                Debug.Log("帮会科技数据有误，检查");
            }
        }

        /// <summary>
        /// Seconds collected since the last countdown tick.
        /// </summary>
        float deltaTime = 0f;
        void Update()
        {
            deltaTime += Time.deltaTime;
            // At one second the accumulator is reset to 0 rather than reduced by 1, so the
            // leftover fraction is dropped; 1.02 s ticks once and restarts at 0.
            if (deltaTime >= 1f)
            {
                deltaTime = 0f;
                UpdateTimer();
            }
            // Runs every frame, outside the one-second gate.
            UpdateJoinButton();
        }

        void UpdateTimer()
        {
            // Counts down one second per tick and clears the text once the value is zero or below.
            if (autionCountTime > 0)
            {
                autionCountTime--;
                textTime.text = string.Format(Helper.GetLanguage(50010049), TimeHelper.SecondToMinString((int)autionCountTime));
            }
            else
            {
                textTime.text = string.Empty;
            }
        }

        /// <summary>
        /// Seconds left in the auction, set by each auction list update.
        /// </summary>
        private long autionCountTime = 0;

        /// <summary>
        /// 拍卖行更新
        /// </summary>
        private void P2_OnAuctionItemListUpdate(long time)
        {
            // An end time of 0 stops the countdown and clears the text.
            if (time == 0)
            {
                textTime.text = string.Empty;
                autionCountTime = time;
            }
            else
            {
                // The server time is in milliseconds; dividing by 1000 converts to seconds
                // before subtracting the current Unix time, e.g. 1700000060000 ms gives 1700000060
                // s, minus a now of 1700000000 leaves 60 seconds on the countdown.
                autionCountTime = (int)(time / 1000) - TimeHelper.UnixTime();
                Debug.Log(autionCountTime);
            }

            Dictionary<long, GuildAuctionItem> dic = GuildInfoManager.instance.GetAuctionItemList();
            // Old cells, placeholders included, are destroyed before the rebuild.
            foreach (var item in p2_uiAuctionItemList)
            {
                if (item.gameObject != null)
                {
                    Destroy(item.gameObject);
                }
            }
            p2_uiAuctionItemList.Clear();

            int listCount = 0;
            foreach (var item in dic.Values)
            {
                UIGuildAuctionItem auctionItem = Instantiate(p2_prefabAuctionItem);
                if (auctionItem.UpdateItem(item))
                {
                    auctionItem.transform.SetParent(p2_containerAuctionItem);
                    auctionItem.transform.localScale = Vector3.one;
                    auctionItem.gameObject.SetActive(true);
                    p2_uiAuctionItemList.Add(auctionItem);
                    listCount++;
                }
                else
                {
                    if (auctionItem.gameObject != null)
                    {
                        Destroy(auctionItem.gameObject);
                    }
                }
            }

            //如果拍卖界面有空数据，进行补充默认数据
            int row = Mathf.CeilToInt(listCount / 5f);       //数据行数
            // The grid always holds at least 25 cells, filled in full rows of five. For example, 7
            // items give row 2, realCount 25 and 18 placeholders, while 27 items give row 6,
            // realCount 30 and 3 placeholders.
            int realCount = Mathf.Max(25, row * 5);
            int realRow = realCount / 5;
            GridLayoutGroup grid = p2_containerAuctionItem.GetComponent<GridLayoutGroup>();
            RectTransform rect = p2_containerAuctionItem.GetComponent<RectTransform>();
            // Height covers realRow rows; 5 rows with cell 120, spacing 10 and padding 8 give 8 +
            // 600 + 40 = 648.
            float sizeY = grid.padding.top + grid.cellSize.y * realRow + grid.spacing.y * (realRow - 1);
            rect.sizeDelta = new Vector2(0, sizeY);

            // Placeholders are filled with UpdateItem(null) and added to the same list, so the
            // next rebuild destroys them too.
            for (int i = listCount; i < realCount; i++)
            {
                UIGuildAuctionItem auctionItem = Instantiate(p2_prefabAuctionItem);
                auctionItem.UpdateItem(null);
                auctionItem.transform.SetParent(p2_containerAuctionItem);
                auctionItem.transform.localScale = Vector3.one;
                auctionItem.gameObject.SetActive(true);
                p2_uiAuctionItemList.Add(auctionItem);
            }

            // With items, turning the first cell's toggle on drives the selection. With none, the
            // selection is cleared and Guild_Auction_Item_Select is raised, so
            // P2_OnAuctionItemSelect disables the bid controls.
            if (listCount >= 1)
            {
                p2_uiAuctionItemList[0].GetComponent<Toggle>().isOn = true;
            }
            else
            {
                GuildInfoManager.instance.SetAuctionItemSelect(null);
                GameEventManager.instance.OnEvent(GameEventEnum.Guild_Auction_Item_Select);
                p2_AuctionItemSelect.SetImageEnable(false);
            }
        }

        /// <summary>
        /// Non-numeric input is ignored and the previous current price is kept.
        /// </summary>
        private void OnAutionValueChange()
        {
            if (int.TryParse(p2_InputField.text, out int price))
            {
                p2_priceAuctionItemCurrent = price;
            }
        }

        /// <summary>
        /// newPrice becomes the bidded price and raises Min if it is higher; P2_OnAuctionItemSelect
        /// then recomputes both from the selected item whenever one exists.
        /// </summary>
        private void P2_OnAuctionItemBidUpdate(int newPrice)
        {
            p2_priceAuctionItemBidded = newPrice;
            p2_priceAuctionItemMin = Mathf.Max(p2_priceAuctionItemMin, newPrice);
            P2_UpdateBidButton();
            P2_OnAuctionItemSelect();
        }

        /// <summary>
        /// 拍卖行选择更新
        /// </summary>
        private void P2_OnAuctionItemSelect()
        {
            GuildAuctionItem item = GuildInfoManager.instance.GetAuctionItemCurrentSelect();
            if (item == null)
            {
                p2_buttonBidAdd.interactable = false;
                p2_buttonBidSubtract.interactable = false;
                p2_buttonAuctionBid.interactable = false;

                p2_textAuctionItemSelectName.enabled = false;
                p2_textAuctionItemSelectPriceBid.enabled = false;
                p2_textAuctionItemSelectPriceMin.enabled = false;
                p2_AuctionItemSelect.SetImageEnable(false);

                p2_PriceBoardMy.SetActive(false);
                p2_PriceBoardInput.SetActive(true);
            }
            else
            {
                p2_buttonBidAdd.interactable = true;
                p2_buttonBidSubtract.interactable = true;
                p2_buttonAuctionBid.interactable = true;

                p2_textAuctionItemSelectName.enabled = true;
                p2_textAuctionItemSelectPriceBid.enabled = true;
                p2_textAuctionItemSelectPriceMin.enabled = true;
                p2_AuctionItemSelect.SetImageEnable(true);


                // A price of 0 allows bidding through the input board; any other price disables
                // the bid button and shows that price on the my-price board.
                if (item.price == 0)
                {
                    p2_buttonAuctionBid.interactable = true;
                    p2_buttonAuctionBid.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010050);
                    p2_PriceBoardMy.SetActive(false);
                    p2_PriceBoardInput.SetActive(true);
                }
                else
                {
                    p2_buttonAuctionBid.interactable = false;
                    p2_buttonAuctionBid.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010051);
                    p2_PriceBoardMy.SetActive(true);
                    p2_PriceBoardInput.SetActive(false);
                    // Transform.Find searches direct children by name, so the board needs a child
                    // called TextPrice, or Find returns null.
                    p2_PriceBoardMy.transform.Find("TextPrice").GetComponent<Text>().text = item.price.ToString();
                }
                p2_AuctionItemSelect.UpdateItem(item);
                GoodsDef goods = GoodsDefManager.instance.GetDataByID(item.item.modelId);
                p2_textAuctionItemSelectName.text = goods.m_name;
                p2_textAuctionItemSelectPriceMin.text = (goods.m_auction_price * item.item.count).ToString();
                long currency = CurrencyManager.Instance.GetCurrencyByType(2000009) + item.price;
                // The minimum is the per-unit auction price times the count, or the item's price
                // if that is larger; 50 × 4 = 200 gives 200 against price 0, and 260 against price
                // 260.
                p2_priceAuctionItemMin = Mathf.Max(goods.m_auction_price * item.item.count, item.price);
                p2_priceAuctionItemBidded = item.price;
                // The current bid starts at the minimum, and writing the input text also fires
                // OnAutionValueChange, which parses the same number back.
                p2_priceAuctionItemCurrent = p2_priceAuctionItemMin;
                p2_InputField.text = p2_priceAuctionItemMin.ToString();
                P2_UpdateBidButton();
            }
        }

        /// <summary>
        /// The spending limit is currency type 2000009 plus the bidded price; a balance of 300 with
        /// 200 bidded gives 500.
        /// </summary>
        private void P2_UpdateBidButton()
        {
            long currency = CurrencyManager.Instance.GetCurrencyByType(2000009)+ p2_priceAuctionItemBidded;
            p2_buttonBidAdd.interactable = true;
            p2_buttonBidSubtract.interactable = true;

            // Below the minimum, bidding and decreasing are both disabled and the price text turns
            // red.
            if (currency < p2_priceAuctionItemMin)
            {
                p2_buttonAuctionBid.interactable = false;
                p2_buttonBidSubtract.interactable = false;
                p2_textAuctionItemSelectPriceBid.color = Color.red;
            }
            else
            {
                p2_textAuctionItemSelectPriceBid.color = Color.black;
            }

            // Reaching the limit disables increasing; with limit 500 and current 500, the add
            // button is off.
            if (p2_priceAuctionItemCurrent >= currency)
            {
                p2_buttonBidAdd.interactable = false;
            }

            // A current bid at or below the minimum disables decreasing; for example, min 200 with
            // current 200.
            if (p2_priceAuctionItemCurrent <= p2_priceAuctionItemMin)
            {
                p2_buttonBidSubtract.interactable = false;
            }
            p2_textAuctionItemSelectPriceBid.text = p2_priceAuctionItemCurrent.ToString();
        }

        /// <summary>
        /// 拍卖竞价
        /// </summary>
        public void P2_OnAuctionBidClick()
        {
            // The confirmation shows the input text while the request sends
            // p2_priceAuctionItemCurrent; after any numeric edit or +/- step the two agree, since
            // each updates the other.
            GuildAuctionItem item = GuildInfoManager.instance.GetAuctionItemCurrentSelect();

            if (item != null)
            {
                // The confirm callback ignores its bool argument and sends the item id captured
                // when the bid button was pressed.
                UITipsPanel.DoSimple(string.Format(Helper.GetLanguage(50010052), p2_InputField.text), true, (b) =>
                {
                    GuildInfoManager.instance.RequestAuctionItemBid(item.item.id, p2_priceAuctionItemCurrent);
                });
            }
        }

        /// <summary>
        /// 减竞价
        /// </summary>
        public void P2_OnAuctionSubtractClick()
        {
            // Steps by 1, redraws the button states and then writes the text, which parses the
            // same value back.
            p2_priceAuctionItemCurrent--;
            P2_UpdateBidButton();
            p2_InputField.text = p2_priceAuctionItemCurrent.ToString();
        }

        /// <summary>
        /// 加竞价
        /// </summary>
        public void P2_OnAuctionAddClick()
        {
            p2_priceAuctionItemCurrent++;
            P2_UpdateBidButton();
            p2_InputField.text = p2_priceAuctionItemCurrent.ToString();
        }

        /// <summary>
        /// 拍卖行记录更新
        /// </summary>
        private void P2_OnAuctionRecordUpdate()
        {
            // Records are rebuilt from scratch like the auction grid, but without placeholders or
            // resizing.
            List<GuildAuctionHouseDeal> list = GuildInfoManager.instance.GetAuctionRecordList();
            foreach (var item in p2_uiAuctionItemRecordList)
            {
                Destroy(item.gameObject);
            }
            p2_uiAuctionItemRecordList.Clear();
            foreach (var item in list)
            {
                UIGuildAuctionRecordItem auctionItem = Instantiate(p2_prefabAuctionRecordItem);
                if (auctionItem.UpdateItem(item))
                {
                    auctionItem.transform.SetParent(p2_containerAuctionRecordItem);
                    auctionItem.transform.localScale = Vector3.one;
                    auctionItem.gameObject.SetActive(true);
                    p2_uiAuctionItemRecordList.Add(auctionItem);
                }
                else
                {
                    Destroy(auctionItem.gameObject);
                }
            }
        }
        #endregion

        private void P2_ClearMemberList()
        {
            foreach (var item in p2_memberItemList)
            {
                Destroy(item.gameObject);
            }
            p2_memberItemList.Clear();
        }

        /// <summary>
        /// 二级导航点击处理
        /// </summary>
        /// <param name="index"></param>
        public void Part2_ToggleSelect(int index)
        {
            // Hides every page, then shows page index − 1; index 3 shows p2_anchors[2].
            foreach (var item in p2_anchors)
            {
                item.SetActive(false);
            }
            p2_anchors[Mathf.Clamp(index - 1, 0, p2_anchors.Length)].SetActive(true);
            switch (index)
            {
                case 1:
                    GuildInfoManager.instance.RequestMyGuildInfo();

                    break;
                // The members page closes the audit hint with 2, clears stale rows and asks for
                // both permissions and members.
                case 2:
                    GameEventManager.Instance.OnEvent(GameEventEnum.Guild_Audit_List_Hint_Close, 2);
                    P2_ClearMemberList();
                    GuildInfoManager.instance.RequestPermissionList();
                    GuildInfoManager.instance.RequestMemberList();
                    break;
                case 3:
                    // If the first building toggle is already on, setting it again raises no
                    // event, so building 1 is selected directly.
                    if (p2_toggleBuildings[0].isOn)
                    {
                        P2_BuildingSelect(1);
                    }
                    p2_toggleBuildings[0].isOn = true;
                    GuildInfoManager.instance.RequestPermissionList();
                    GuildInfoManager.instance.RequestBuildingList();
                    break;
                case 4:
                    GuildInfoManager.instance.RequestBuildingList();
                    GuildInfoManager.instance.RequestPracticeList();
                    break;
                case 5:
                    GuildInfoManager.instance.RequestScienceList();
                    break;
                case 6:
                    GuildInfoManager.instance.RequestAuctionItemList();
                    break;
                // Page 7 only shows its anchor and sends no request.
                case 7:
                    break;

            }
        }

        /// <summary>
        /// Shows a move tip for tabs or buttons that are not yet available.
        /// </summary>
        public void FunctionNotOpen()
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
        }
    }
}
