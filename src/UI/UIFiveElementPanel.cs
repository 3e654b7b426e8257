/*
 * Drives a staged five-element screen: an intro panel for picking an element, a summon panel, a
 * spirit array panel of named holes per element, and a realm panel for upgrading those holes.
 * Buttons send requests through FiveElementManager, and most redraws happen only when the matching
 * GameEventManager event comes back, after which handlers read the manager's lists. The fields
 * elementsType (1 to 5) and pos_hole (the 1-based selected hole) are shared by every panel and
 * persist while the player moves between them. OnLoaded must run first, because it wires every
 * listener and chooses whether the intro or the summon panel opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using Util.SingleInstance;
using UnityEngine.EventSystems;
using Game;
using ProtoMessage;
using Util.Resources;
using DG.Tweening;
using Util;

namespace UI
{
    public class UIFiveElementPanel : UIBase
    {
        /// <summary>
        /// Display names for the five elements at index 0 to 4, in the same order as elementsType 1
        /// to 5 and the keys of s_fiveelement_holes_name.
        /// </summary>
        public static string[] FiveElementStr = new string[] { "金", "木", "水", "火", "土" };


        [SerializeField]
        private Button buttonClose;

        [Header("启动动画")]
        [SerializeField]
        private GameObject startPanel;
        [SerializeField]
        private StartPanel start;
        /// <summary>
        /// Inspector-serialized widgets of the intro panel; ChangeElementType fills textHolesName
        /// for the chosen element.
        /// </summary>
        [Serializable]
        public class StartPanel
        {
            public Image imageCenter;
            public Text[] textHolesName;
            public Text startTip;
            public Button buttonEnter;
            public ToggleGroup startToggleGroup;
        }
        [Header("五灵界面")]
        [SerializeField]
        private GameObject fiveSpiritPanel;
        [SerializeField]
        private FiveSpiritPanel fiveSpirit;
        /// <summary>
        /// Widgets of the summon panel; the toggles under toggleGroupSummon are indexed by
        /// SummonDef.m_type minus one, and the grid children show the manager's summoned list.
        /// </summary>
        [Serializable]
        public class FiveSpiritPanel
        {
            public Button buttonEnterArray;
            public Text textFiveRepairValue;

            public GridLayoutGroup gridLayoutFiveSpirit;
            public ToggleGroup toggleGroupSummon;

            public GameObject buttonHuangjiGet;
            public Text textHuangjiGet;
            public Button buttonFiveRepairGet;
            public Text textFiveRepair;
            public Button buttonOneKeyGet;
            public Text textOneKeyGet;
        }
        /// <summary>
        /// Filled in InitFiveSpiritPanel; OnUpdateToggle indexes into it, so it is only usable
        /// after that init has run.
        /// </summary>
        private Toggle[] toggles_fiveSpirit;

        [Header("灵阵界面")]
        [SerializeField]
        private GameObject fiveSpiritArrayPanel;
        [SerializeField]
        private SpiritArrayPanel spiritArray;
        /// <summary>
        /// Widgets of the spirit array panel; each textHolesName entry also carries a Toggle, a
        /// ToggleFiveSpiritStone and possibly an EventTrigger, all rebound by
        /// OnUpdateSpiritArrayHole.
        /// </summary>
        [Serializable]
        public class SpiritArrayPanel
        {
            public Button buttonUnite;
            public Text textFiveFlagmentValue;
            public Image imageCenter;
            public Button buttonPrev;
            public Button buttonNext;
            public Text[] textHolesName;
            public Button buttonResolve;
            public Button buttonDevour;
            public Button button_EnterRealm;

            public VerticalLayoutGroup fiveSpiritStoneContainer;
            public UIFiveSpiritStoneChildItem fiveSpiritStoneChildItemPrefab;
        }
        /// <summary>
        /// In this file these two values only feed displayed text: the request itself just sends
        /// mode 3. Onekey_Get_Time goes into the label, but the confirm dialog writes its count
        /// literally.
        /// </summary>
        private int Onekey_Get_Consume = 300;
        private int Onekey_Get_Time = 16;
        /// <summary>
        /// Current element, 1 to 5. The prev/next handlers wrap it around, and it keys both
        /// s_fiveelement_holes_name and the sprite switch in ChangeElementType.
        /// </summary>
        private int elementsType = 1;
        /// <summary>
        /// Spirit in the selected hole, or null when that hole is empty; it sets whether devour is
        /// clickable and is passed to the pack items and the devour panel.
        /// </summary>
        private FiveSpirit fiveSpirit_hole = null;
        /// <summary>
        /// Six hole names for each element key 1 to 5, read by element and zero-based hole index,
        /// so a textHolesName array longer than six would overrun a row.
        /// </summary>
        private Dictionary<int, string[]> s_fiveelement_holes_name = new Dictionary<int, string[]>
        {
            { 1 , new string[] { "海中金" , "沙中金" , "金箔金" , "剑锋金" , "白腊金" , "钗钏金" } } ,
            { 2 , new string[] { "桑柘木" , "杨柳木" , "松柏木" , "石榴木" , "大林木" , "平地木" } } ,
            { 3 , new string[] { "涧下水" , "天河水" , "大溪水" , "泉中水" , "长流水" , "大海水" } } ,
            { 4 , new string[] { "霹雳火" , "天上火" , "炉中火" , "山下火" , "佛灯火" , "山头火" } } ,
            { 5 , new string[] { "壁上土" , "路旁土" , "城头土" , "大驿土" , "沙中土" , "屋上土" } }
        };
        /// <summary>
        /// Selected hole, 1-based. The spirit array and realm panels share it, so the same hole
        /// stays selected when switching between them.
        /// </summary>
        private int pos_hole = 1;
        [Header("境界界面")]
        [SerializeField]
        private GameObject fiveSpiritRealmPanel;
        [SerializeField]
        private RealmPanel realm;
        [Serializable]
        public class RealmPanel
        {
            public Text textTitle;
            public Image imageCenter;
            public Button buttonPrev;
            public Button buttonNext;
            public Text[] textHolesName;

            public HorizontalLayoutGroup starGroup;
            public UIFiveSpiritAttrChildItem[] fiveSpiritAttrChildItems;
            public Image imageQuality;
            public Image imageIcon;
            public Text textCurrent;
            public Text textNext;
            public Image imageXiaohaoIcon;
            public Text textXiaohaoValue;
            public Button buttonLevelup;
            public GameObject bottomPanel;
        }
        /// <summary>
        /// Realm definition of the selected hole. Levelup reads its m_pos and updateRightUI reads
        /// its level, stars and costs, so a hole selection must set it before either runs.
        /// </summary>
        private RealmDef currentRealm;

        /// <summary>
        /// Wires buttons and game events, seeds elementsType from the character info, then opens
        /// the intro panel on the first visit or the summon panel otherwise. Button AddListener
        /// appends, so calling this twice would fire each click handler twice.
        /// </summary>
        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(CloseClick);
            start.buttonEnter.onClick.AddListener(EnterFiveSpirit);

            fiveSpirit.buttonFiveRepairGet.onClick.AddListener(() =>
            {
                // Summon request with mode 1, sent with no confirmation dialog, unlike modes 2 and
                // 3, which go through the dialogs below.
                FiveElementManager.instance.RequestFiveSpiritGet(1);
            });
            fiveSpirit.buttonOneKeyGet.onClick.AddListener(OnClickOnekeyGet);
            fiveSpirit.buttonEnterArray.onClick.AddListener(EnterSpiritArray);

            spiritArray.button_EnterRealm.onClick.AddListener(EnterRealm);
            spiritArray.buttonUnite.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_fiveelement_attribute_panel");
            });
            spiritArray.buttonPrev.onClick.AddListener(OnClickSpiritArrayTypePrev);
            spiritArray.buttonNext.onClick.AddListener(OnClickSpiritArrayTypeNext);
            spiritArray.buttonResolve.onClick.AddListener(OnClickResolve);
            spiritArray.buttonDevour.onClick.AddListener(OnClickDevour);

            realm.buttonPrev.onClick.AddListener(OnClickRealmTypePrev);
            realm.buttonNext.onClick.AddListener(OnClickRealmTypeNext);
            realm.buttonLevelup.onClick.AddListener(Levelup);

            // OnFiveSpiritSelect dispatches on this int: 1 refreshes the spirit array holes and 2
            // the realm holes. These are the same values the prev/next handlers pass as the second
            // argument to RequestRealmSelect.
            SingleInstance<GameEventManager>.instance.AddEvent<int>(GameEventEnum.FiveElement_Start_Select, OnFiveSpiritSelect);
            SingleInstance<GameEventManager>.instance.AddEvent<int>(GameEventEnum.FiveElement_FiveSpirit_List, OnFiveSpiritList);
            SingleInstance<GameEventManager>.instance.AddEvent<FiveSpiritGetResponse>(GameEventEnum.FiveElement_FiveSpirit_Get, OnFiveSpiritGet);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.FiveElement_FiveSpirit_Pick, OnFiveSpiritPick);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.FiveElement_SpiritArray_PackList, OnSpiritPackListReceive);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.FiveElement_SpiritArray_PackUpdate, UpdatePackList);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.FiveElement_SpiritArray_Exchange, OnSpiritPackExchange);
            SingleInstance<GameEventManager>.instance.AddEvent<FiveSpiritEquipResponse>(GameEventEnum.FiveElement_SpiritArray_Equip, OnFiveSpiritEquip);
            // A swallow response only redraws the holes of the current element; that redraw also
            // rebuilds the pack list through the selected hole.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.FiveElement_SpiritArray_Swallow, OnUpdateSpiritArrayHole);

            SingleInstance<GameEventManager>.instance.AddEvent<RealmUpResponse>(GameEventEnum.FiveElement_RealmSelect_Up, OnRealmLevelup);

            // Set before InitStartPanel, which turns on the toggle for this type and so draws its
            // hole names and sprite.
            elementsType = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FiveElementType;
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.IsSpiritFirst)
            {
                startPanel.SetActive(true);
                InitStartPanel();
                // DOTween types the tip text in over five seconds.
                start.startTip.DOText("这里需要一段剧情来介绍五行的\n这里需要一段剧情来介绍五行的\n这里需要一段剧情来介绍五行的\n这里需要一段剧情来介绍五行的\n这里需要一段剧情来介绍五行的\n", 5);
            }
            else
            {
                fiveSpiritPanel.SetActive(true);
                InitFiveSpiritPanel();
            }
        }

        /// <summary>
        /// Reads currency type 2000015 again on every show, the same value that InitFiveSpiritPanel
        /// and OnFiveSpiritGet write to this label.
        /// </summary>
        public override void PreShow(UIBase _pre_ui = null, params object[] _args)
        {
            fiveSpirit.textFiveRepairValue.text = "历练值：" + CurrencyManager.Instance.GetCurrencyByType(2000015);
        }

        public override void OnShow(UIBase _pre_ui = null, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        /// <summary>
        /// Binds each intro toggle to an element, with child order i giving type i + 1. It then
        /// turns on the stored type's toggle, which runs ChangeElementType through that listener.
        /// For a stored type of 0 or less, the toggle at index 1 (type 2) is switched on.
        /// </summary>
        private void InitStartPanel()
        {
            Toggle[] colorToggles = start.startToggleGroup.GetComponentsInChildren<Toggle>();
            for(int i =0;i<colorToggles.Length; i++)
            {
                // Copied to a local so each lambda captures its own type rather than the shared
                // loop variable.
                int eType = i + 1;
                colorToggles[i].onValueChanged.AddListener(value =>
                {
                    ChangeElementType(eType, value, start.imageCenter, start.textHolesName);
                });
            }

            colorToggles[elementsType > 0 ? elementsType - 1 : 1].isOn = true;

        }

        /// <summary>
        /// Any other changeType, including the 0 that EnterFiveSpirit sends, redraws nothing here.
        /// </summary>
        private void OnFiveSpiritSelect(int changeType)
        {
            if(changeType == 1)
            {
                OnUpdateSpiritArrayHole();
            }
            else if(changeType == 2)
            {
                OnUpdateRealmHole();
            }
        }

        /// <summary>
        /// Steps back one level. From the realm panel it returns to the spirit array and redraws it
        /// from the manager's lists; from the array it returns to the summon panel. From any other
        /// state, including the intro panel, it hides the whole UI.
        /// </summary>
        private void CloseClick()
        {
            if(fiveSpiritRealmPanel.activeSelf)
            {
                fiveSpiritRealmPanel.SetActive(false);
                fiveSpiritArrayPanel.SetActive(true);
                ReShowSpiritArray();
            }
            else if(fiveSpiritArrayPanel.activeSelf)
            {
                fiveSpiritArrayPanel.SetActive(false);
                fiveSpiritPanel.SetActive(true);
            }
            else
            {
                HideSelf();
            }
        }

        private void EnterFiveSpirit()
        {
            startPanel.SetActive(false);
            // Sends the chosen element with mode 0 before the summon panel builds; 0 is not a mode
            // that OnFiveSpiritSelect redraws for.
            FiveElementManager.instance.RequestRealmSelect(elementsType, 0);
            fiveSpiritPanel.SetActive(true);
            InitFiveSpiritPanel();
        }

        private void EnterSpiritArray()
        {
            fiveSpiritPanel.SetActive(false);
            fiveSpiritArrayPanel.SetActive(true);
            // InitSpiritArrayPanel only asks for the pack list. The holes are drawn later, once
            // OnSpiritPackListReceive requests the realm selection with mode 1.
            InitSpiritArrayPanel();
        }

        private void EnterRealm()
        {
            fiveSpiritArrayPanel.SetActive(false);
            fiveSpiritRealmPanel.SetActive(true);
            // The realm panel draws from the holes the manager already holds, with no request of
            // its own.
            InitRealmPanel();
        }

        /// <summary>
        /// Acts only when value is true, so a toggle switching off changes nothing. It sets
        /// elementsType, renames every label from that element's row, and loads the element's
        /// sprite into imageCenter asynchronously. For example, eType 3 writes the third row's
        /// names and loads text_shui. A type outside 1 to 5 throws on the dictionary lookup
        /// whenever changeTexts is non-empty.
        /// </summary>
        private void ChangeElementType(int eType,bool value,Image imageCenter,Text[] changeTexts)
        {
            if(value)
            {
                elementsType = eType;
                for(int i =0;i<changeTexts.Length;i++)
                {
                    changeTexts[i].text = s_fiveelement_holes_name[elementsType][i];
                }
                switch (elementsType)
                {
                    case 1:
                        ResourceManager.Instance.LoadSpriteAsset("text_jin", sprite => { imageCenter.sprite = sprite; }, true);
                        break;
                    case 2:
                        ResourceManager.Instance.LoadSpriteAsset("text_mu", sprite => { imageCenter.sprite = sprite; }, true);
                        break;
                    case 3:
                        ResourceManager.Instance.LoadSpriteAsset("text_shui", sprite => { imageCenter.sprite = sprite; }, true);
                        break;
                    case 4:
                        ResourceManager.Instance.LoadSpriteAsset("text_huo", sprite => { imageCenter.sprite = sprite; }, true);
                        break;
                    case 5:
                        ResourceManager.Instance.LoadSpriteAsset("text_tu", sprite => { imageCenter.sprite = sprite; }, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Requests the summoned list, which OnFiveSpiritList answers, then fills labels from every
        /// SummonDef. Each def's m_type picks its toggle, and the second comma field of
        /// m_cost_currency becomes that toggle's cost text. Every def with an ingot cost rebinds
        /// the ingot button, so if several have one, the last in dictionary order wins.
        /// </summary>
        private void InitFiveSpiritPanel()
        {
            FiveElementManager.instance.RequestFiveSpiritList();

            fiveSpirit.textOneKeyGet.text = Helper.GetLanguage(840)+ Onekey_Get_Consume+ "元宝，召唤"+ Onekey_Get_Time+"次";
            toggles_fiveSpirit = fiveSpirit.toggleGroupSummon.GetComponentsInChildren<Toggle>();

            foreach (var dic in SingleInstance<SummonDefManager>.Instance.data)
            {
                SummonDef summonDef = dic.Value;
                int index = summonDef.m_type - 1;

                Text textValue = toggles_fiveSpirit[index].transform.Find("Label_value").GetComponent<Text>();
                // For example, a value of "7,50" shows 历练50; the first field is not read here.
                textValue.text = "历练" + summonDef.m_cost_currency.Split(',')[1];

                if(!string.IsNullOrEmpty(summonDef.m_cost_ingot))
                {
                    fiveSpirit.textHuangjiGet.text = summonDef.m_cost_ingot.Split(',')[1] + "元宝召唤";
                    // Old triggers are cleared so that re-entering the panel does not pile up
                    // click entries on the ingot button.
                    EventTrigger trigger = fiveSpirit.buttonHuangjiGet.GetComponent<EventTrigger>();
                    if (trigger != null)
                    {
                        trigger.triggers.Clear();
                    }
                    // summonDef is declared inside the loop, so each click lambda keeps the price
                    // of its own def.
                    AddEventTrigger(fiveSpirit.buttonHuangjiGet, EventTriggerType.PointerClick, (arg0) => { OnClickHuangjiGet(summonDef.m_cost_ingot.Split(',')[1]); });
                }
            }
            fiveSpirit.textFiveRepairValue.text = "历练值：" + CurrencyManager.Instance.GetCurrencyByType(2000015);

        }

        /// <summary>
        /// Shows the given ingot price and sends summon mode 2 only after the player confirms.
        /// </summary>
        private void OnClickHuangjiGet(string value)
        {
            UIFiveElementTipsPanel.ShowAlertDialog("是否消耗"+ value + "元宝,激活皇级召唤？", () =>
             {
                 FiveElementManager.instance.RequestFiveSpiritGet(2);
             });
        }

        /// <summary>
        /// Sends summon mode 3 only after the player confirms.
        /// </summary>
        private void OnClickOnekeyGet()
        {
            UIFiveElementTipsPanel.ShowAlertDialog("是否消耗" + Onekey_Get_Consume + "元宝,连续抽取16次？", () =>
            {
                FiveElementManager.instance.RequestFiveSpiritGet(3);
            });
        }

        /// <summary>
        /// Handles the summon list response by selecting the toggle of the current summon model and
        /// redrawing the grid.
        /// </summary>
        private void OnFiveSpiritList(int currentModelId)
        {
            SummonDef summonDef = SingleInstance<SummonDefManager>.Instance.GetDataByID(currentModelId);
            OnUpdateToggle(summonDef);
            UpdateGrid();
        }

        /// <summary>
        /// Fills the grid's existing children in order from the manager's list and resets the
        /// remaining ones. No children are created here, so spirits beyond the child count are not
        /// shown. For example, 3 spirits and 16 cells update cells 0 to 2 and reset cells 3 to 15.
        /// </summary>
        private void UpdateGrid()
        {
            List<FiveSpirit> list = FiveElementManager.instance.GetFiveSpiritList();
            UIFiveSpiritChildItem[] gridItems = fiveSpirit.gridLayoutFiveSpirit.transform.GetComponentsInChildren<UIFiveSpiritChildItem>();
            for(int i =0;i<gridItems.Length;i++)
            {
                UIFiveSpiritChildItem uIFiveSpiritChildItem = gridItems[i];
                if(i < list.Count)
                {
                    uIFiveSpiritChildItem.UpdateUI(list[i]);
                }
                else
                {
                    uIFiveSpiritChildItem.ResetUI();
                }
            }
        }

        /// <summary>
        /// Refreshes the currency label, then uses only the last model id in the response to select
        /// a toggle. An empty list, or a last id of 0, leaves the toggle as it was; the grid
        /// redraws either way.
        /// </summary>
        private void OnFiveSpiritGet(FiveSpiritGetResponse response)
        {
            fiveSpirit.textFiveRepairValue.text = "历练值：" + CurrencyManager.Instance.GetCurrencyByType(2000015);
            if (response.summonModelId.Count > 0)
            {
                int id = response.summonModelId[response.summonModelId.Count - 1];
                if (id != 0)
                {
                    SummonDef summonDef = SingleInstance<SummonDefManager>.Instance.GetDataByID(response.summonModelId[response.summonModelId.Count - 1]);
                    OnUpdateToggle(summonDef);
                }
            }
            UpdateGrid();
        }

        private void OnFiveSpiritPick()
        {
            UpdateGrid();
        }

        /// <summary>
        /// Selects the toggle for the def's type and writes the chance of the last tier in
        /// m_quality_probability, which holds quality,weight pairs separated by ';'. For example,
        /// "3,60;4,30;5,10" totals 100 and shows 10% with m_qualitysStr[4]. Integer division
        /// truncates the percentage, and a zero total would divide by zero. A null def changes
        /// nothing.
        /// </summary>
        private void OnUpdateToggle(SummonDef summonDef)
        {
            if (summonDef != null)
            {
                toggles_fiveSpirit[summonDef.m_type - 1].isOn = true;
                string[] qualitySplit = summonDef.m_quality_probability.Split(';');
                int total = 0;
                foreach (var item in qualitySplit)
                {
                    total += Convert.ToInt32(item.Split(',')[1]);
                }
                string[] temp = qualitySplit[qualitySplit.Length - 1].Split(',');
                fiveSpirit.textFiveRepair.text = "当前有" + Convert.ToInt32(temp[1]) * 100 / total + "%概率获得" + SingleInstance<StringMananger>.instance.m_qualitysStr[Convert.ToInt32(temp[0]) - 1]+"色以上品质";
            }
        }

        /// <summary>
        /// Requests the pack list, which starts the chain that draws the holes, and draws the
        /// fragment count and element labels at once.
        /// </summary>
        private void InitSpiritArrayPanel()
        {
            FiveElementManager.instance.RequestFiveSpiritPackList();
            spiritArray.textFiveFlagmentValue.text = "五灵碎片：" + CurrencyManager.Instance.GetCurrencyByType(2000011);
            ChangeElementType(elementsType, true, spiritArray.imageCenter, spiritArray.textHolesName);
        }

        /// <summary>
        /// Shows the realm entry button only when every hole holds a spirit whose stone quality is
        /// 3 or more; the first empty or lower hole hides it. The only caller returns early on an
        /// empty list, so that case never reaches here.
        /// </summary>
        private void ShowRealmButton(List<RealmPos> list)
        {
            bool flag = true;
            foreach(var item in list)
            {
                if(item.spirit == null)
                {
                    flag = false;
                    break;
                }
                Five_spirit_stoneDef spiritStoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(item.spirit.modelId);
                if(spiritStoneDef.m_quality < 3)
                {
                    flag = false;
                    break;
                }
            }
            spiritArray.button_EnterRealm.gameObject.SetActive(flag);
        }

        /// <summary>
        /// Redraws the array panel from the manager's lists when stepping back from the realm
        /// panel, without the pack list request that InitSpiritArrayPanel makes.
        /// </summary>
        private void ReShowSpiritArray()
        {
            spiritArray.textFiveFlagmentValue.text = "五灵碎片：" + CurrencyManager.Instance.GetCurrencyByType(2000011);
            ChangeElementType(elementsType, true, spiritArray.imageCenter, spiritArray.textHolesName);
            OnUpdateSpiritArrayHole();
        }

        /// <summary>
        /// Rebinds every hole label of the current element: its display, a click that opens the
        /// tips panel for a filled hole, and a toggle listener that makes it the selected hole. The
        /// hole matching pos_hole is also selected directly, so the pack list is rebuilt even when
        /// its toggle was already on and fires no change. If the manager has no holes for the
        /// element, the previous drawing stays.
        /// </summary>
        private void OnUpdateSpiritArrayHole()
        {
            List<RealmPos> list = FiveElementManager.instance.getHolesByElementsType(elementsType);
            if(list.Count == 0)
            {
                return;
            }
            ShowRealmButton(list);
            for (int i = 0; i < spiritArray.textHolesName.Length; i++)
            {
                // Per-iteration copy so each listener records its own hole index.
                int tempI = i;
                Toggle tog = spiritArray.textHolesName[i].GetComponent<Toggle>();
                // The hole list must hold at least as many entries as there are labels, in the
                // same order.
                RealmPos realmPos = list[i];
                ToggleFiveSpiritStone toggleFiveSpiritStone = spiritArray.textHolesName[i].GetComponent<ToggleFiveSpiritStone>();
                toggleFiveSpiritStone.UpdateItem(realmPos,spiritArray.textHolesName[i],s_fiveelement_holes_name[elementsType][i]);
                EventTrigger trigger = spiritArray.textHolesName[i].GetComponent<EventTrigger>();
                if (trigger != null)
                {
                    trigger.triggers.Clear();
                }
                AddEventTrigger(spiritArray.textHolesName[i].gameObject, EventTriggerType.PointerClick, (arg0) => {
                    if (realmPos.spirit != null)
                    {
                        UIManager.Instance.ShowUI("ui_fiveelement_tips_panel", 1, tog.GetComponent<RectTransform>().position, realmPos);
                    }
                });

                // Old listeners are removed so each redraw leaves a single handler bound to the
                // current realmPos.
                tog.onValueChanged.RemoveAllListeners();
                tog.onValueChanged.AddListener(value =>
                {
                    if (value)
                    {
                        pos_hole = tempI + 1;
                        fiveSpirit_hole = realmPos.spirit;
                        spiritArray.buttonDevour.interactable = fiveSpirit_hole == null ? false : true;
                        UpdatePackList();
                    }
                });
                if (pos_hole == tempI + 1)
                {
                    tog.isOn = true;
                    pos_hole = tempI + 1;
                    fiveSpirit_hole = realmPos.spirit;
                    spiritArray.buttonDevour.interactable = fiveSpirit_hole == null ? false : true;
                    UpdatePackList();
                }
            }
        }

        /// <summary>
        /// Steps the element back, with 1 wrapping to 5, redraws the labels, and requests the realm
        /// selection with mode 1; the holes redraw when that select event returns.
        /// </summary>
        private void OnClickSpiritArrayTypePrev()
        {
            elementsType--;
            if (elementsType < 1)
            {
                elementsType = 5;
            }
            ChangeElementType(elementsType, true, spiritArray.imageCenter, spiritArray.textHolesName);
            FiveElementManager.instance.RequestRealmSelect(elementsType, 1);
        }

        /// <summary>
        /// Same as the previous-step handler but forward, with 5 wrapping to 1.
        /// </summary>
        private void OnClickSpiritArrayTypeNext()
        {
            elementsType++;
            if (elementsType > 5)
            {
                elementsType = 1;
            }
            ChangeElementType(elementsType, true, spiritArray.imageCenter, spiritArray.textHolesName);
            FiveElementManager.instance.RequestRealmSelect(elementsType, 1);
        }

        /// <summary>
        /// Opens the resolve panel in mode 0 for the whole element. OnClickDevour opens it in mode
        /// 1 with the selected hole and its spirit.
        /// </summary>
        private void OnClickResolve()
        {
            UIManager.Instance.ShowUI("ui_fiveelement_resolve_panel", 0, elementsType, 0);
        }

        private void OnClickDevour()
        {
            UIManager.Instance.ShowUI("ui_fiveelement_resolve_panel", 1, elementsType, pos_hole, fiveSpirit_hole);
        }

        /// <summary>
        /// When the pack list arrives, this requests the realm selection with mode 1, which is what
        /// leads to the hole redraw after entering the array panel.
        /// </summary>
        private void OnSpiritPackListReceive()
        {
            FiveElementManager.instance.RequestRealmSelect(elementsType, 1);
        }

        /// <summary>
        /// Destroys every stone item and instantiates one per spirit in the current element's pack,
        /// giving each the selected hole's spirit. Unity defers Destroy to the end of the frame, so
        /// a lookup straight after this call can still find the old items.
        /// </summary>
        private void UpdatePackList()
        {
            spiritArray.textFiveFlagmentValue.text = "五灵碎片：" + CurrencyManager.Instance.GetCurrencyByType(2000011);
            List<FiveSpirit> spiritList = FiveElementManager.instance.getFiveSpiritPackList(elementsType,true);
            UIFiveSpiritStoneChildItem[] spiritItems = spiritArray.fiveSpiritStoneContainer.GetComponentsInChildren<UIFiveSpiritStoneChildItem>();
            foreach (var item in spiritItems)
            {
                Destroy(item.gameObject);
            }
            for (int i = 0; i < spiritList.Count; i++)
            {
                UIFiveSpiritStoneChildItem spiritItem = Instantiate(spiritArray.fiveSpiritStoneChildItemPrefab);
                spiritItem.transform.SetParent(spiritArray.fiveSpiritStoneContainer.transform);
                // SetParent keeps world transform by default, so the scale is reset to avoid
                // inheriting the container's scale.
                spiritItem.transform.localScale = Vector3.one;
                spiritItem.gameObject.SetActive(true);
                spiritItem.UpdateItem(spiritList[i], fiveSpirit_hole, elementsType);
            }
        }

        /// <summary>
        /// Shows a localized tip, then rebuilds the pack list.
        /// </summary>
        private void OnSpiritPackExchange()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001266));
            UpdatePackList();
        }

        /// <summary>
        /// Applies the equip result to the list returned by getHolesByElementsType. An equipped
        /// spirit goes into the hole named by its stone's m_reaml_type, and an empty result uses
        /// response.pos. That hole becomes selected and the holes redraw. For example, a stone with
        /// m_reaml_type 4 writes list index 3 and sets pos_hole to 4.
        /// </summary>
        private void OnFiveSpiritEquip(FiveSpiritEquipResponse response)
        {
            FiveSpirit spirit = response.spirit;
            fiveSpirit_hole = spirit;
            List<RealmPos> realmPosList = FiveElementManager.Instance.getHolesByElementsType(elementsType);
            int pos = 1;
            if (spirit != null)
            {
                Five_spirit_stoneDef spiritStoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(spirit.modelId);
                pos = spiritStoneDef.m_reaml_type;
            }
            else
            {
                pos = response.pos;
            }
            realmPosList[pos - 1].spirit = fiveSpirit_hole;
            pos_hole = pos;

            OnUpdateSpiritArrayHole();
        }
        /// <summary>
        /// Draws the current element's names and sprite, then binds the realm holes.
        /// </summary>
        private void InitRealmPanel()
        {
            ChangeElementType(elementsType, true, realm.imageCenter, realm.textHolesName);
            OnUpdateRealmHole();
        }

        /// <summary>
        /// Follows the same binding pattern as the array holes, but each hole also carries its
        /// RealmDef, looked up from the hole's modelId. Selecting a hole, or matching pos_hole on
        /// redraw, sets currentRealm and fiveSpirit_hole, writes that hole's level label and
        /// redraws the right-hand details.
        /// </summary>
        private void OnUpdateRealmHole()
        {
            List<RealmPos> list = FiveElementManager.instance.getHolesByElementsType(elementsType);
            for (int i = 0; i < realm.textHolesName.Length; i++)
            {
                int tempI = i;
                Toggle tog = realm.textHolesName[i].GetComponent<Toggle>();
                RealmDef realmDef = SingleInstance<RealmDefManager>.instance.GetDataByID(list[i].modelId);
                ToggleFiveSpiritStone toggleFiveSpiritStone = realm.textHolesName[i].GetComponent<ToggleFiveSpiritStone>();
                toggleFiveSpiritStone.UpdateItem(list[i], realm.textHolesName[i], s_fiveelement_holes_name[elementsType][i]);
                tog.onValueChanged.RemoveAllListeners();
                tog.onValueChanged.AddListener(value =>
                {
                    if (value)
                    {
                        pos_hole = tempI + 1;
                        currentRealm = realmDef;
                        fiveSpirit_hole = list[tempI].spirit;
                        updateRealmData(realmDef);
                        updateRightUI();
                    }
                });
                if (pos_hole == tempI + 1)
                {
                    tog.isOn = true;
                    currentRealm = realmDef;
                    fiveSpirit_hole = list[tempI].spirit;
                    updateRealmData(realmDef);
                    updateRightUI();
                }
            }
        }

        /// <summary>
        /// Steps the element back, with 1 wrapping to 5, and requests the realm selection with mode
        /// 2, which OnFiveSpiritSelect routes to the realm hole redraw.
        /// </summary>
        private void OnClickRealmTypePrev()
        {
            elementsType--; 
            if (elementsType < 1)
            {
                elementsType = 5;
            }
            ChangeElementType(elementsType, true, realm.imageCenter, realm.textHolesName);
            FiveElementManager.instance.RequestRealmSelect(elementsType, 2);
        }

        /// <summary>
        /// Same as the previous-step handler but forward, with 5 wrapping to 1.
        /// </summary>
        private void OnClickRealmTypeNext()
        {
            elementsType++;
            if (elementsType > 5)
            {
                elementsType = 1;
            }
            ChangeElementType(elementsType, true, realm.imageCenter, realm.textHolesName);
            FiveElementManager.instance.RequestRealmSelect(elementsType, 2);
        }

        /// <summary>
        /// Uses currentRealm, so a realm hole must have been selected first; sends its m_pos with
        /// the current element.
        /// </summary>
        private void Levelup()
        {
            FiveElementManager.instance.RequestRealmLevelUp(elementsType, currentRealm.m_pos);
        }

        /// <summary>
        /// A response modelId of 0 is ignored. Otherwise the holes redraw, and the selected hole
        /// then sets currentRealm again from the modelId the manager returns for it.
        /// </summary>
        private void OnRealmLevelup(RealmUpResponse realmUpResponse)
        {
            if(realmUpResponse.modelId == 0)
            {
                return;
            }
            currentRealm = SingleInstance<RealmDefManager>.instance.GetDataByID(realmUpResponse.modelId);
            OnUpdateRealmHole();
        }

        /// <summary>
        /// Writes the level label of the hole at m_pos (1-based), found as the sibling Label_level.
        /// It uses ChineseNumStr[m_level] for the level and m_start for the star count.
        /// </summary>
        private void updateRealmData(RealmDef realmDef)
        {
            Text text = realm.textHolesName[realmDef.m_pos - 1];
            Text level = text.transform.parent.Find("Label_level").GetComponentInChildren<Text>();
            level.text = "境界" + Util.FiveSpiritUtil.ChineseNumStr[realmDef.m_level] + " " + realmDef.m_start + "星";
        }

        /// <summary>
        /// Draws the selected realm: the title, the star row, the stat changes from this realm to
        /// the next, and the upgrade cost. When the m_nextId lookup returns null, the current realm
        /// stands in as next, and m_nextId 0 hides the cost panel.
        /// </summary>
        private void updateRightUI()
        {
            realm.textTitle.text = "灵阵境界" + Util.FiveSpiritUtil.ChineseNumStr[currentRealm.m_level];
            Image[] starImages = realm.starGroup.GetComponentsInChildren<Image>();
            // Stars up to m_start load xingxing02 and the rest xingxing01; for example, m_start 3
            // gives xingxing02 at indexes 0 to 2. The sprites load asynchronously, so each
            // callback captures its own index copy.
            for(int i =0;i<10;i++)
            {
                int index = i;
                if(currentRealm.m_start < i + 1)
                {
                    ResourceManager.instance.LoadSpriteAsset("xingxing01", sprite => { starImages[index].sprite = sprite; }, true);
                }
                else
                {
                    ResourceManager.instance.LoadSpriteAsset("xingxing02", sprite => { starImages[index].sprite = sprite; }, true);
                }
            }

            RealmDef nextRealmDef = SingleInstance<RealmDefManager>.instance.GetDataByID(currentRealm.m_nextId);
            if(nextRealmDef == null)
            {
                nextRealmDef = currentRealm;
            }
            List<AttributeItemRealm> itemList = new List<AttributeItemRealm>();
            // Comma-separated name_value pairs, matched by position between current and next. For
            // example, "a_10,b_5" against "a_12,b_6" yields rows a 10 to 12 and b 5 to 6. The
            // current realm needs at least as many pairs as the next one.
            string[] starSplitCurrent = currentRealm.m_starAttr.Split(',');
            string[] starSplitNext = nextRealmDef.m_starAttr.Split(',');
            for (int i = 0; i < starSplitNext.Length; i++)
            {
                string[] currentArray = starSplitCurrent[i].Split('_');
                string[] nextArray = starSplitNext[i].Split('_');
                if (nextArray != currentArray)
                {
                    itemList.Add(new AttributeItemRealm(nextArray[0], currentArray[1], nextArray[1]));
                }
            }
            // When the next realm's level attribute is not empty it can add one more row: a
            // current value with no underscore counts as 0, otherwise the row is added only if the
            // two values differ.
            string currentLevelAttr = currentRealm.m_levelAttr;
            string nextLevelAttr = nextRealmDef.m_levelAttr;
            if (nextLevelAttr != string.Empty)
            {
                string[] currentArray = currentLevelAttr.Split('_');
                string[] nextArray = nextLevelAttr.Split('_');
                if (currentArray.Length < 2)
                {
                    itemList.Add(new AttributeItemRealm(nextArray[0], "0", nextArray[1]));
                }
                else if (currentArray[1] != nextArray[1])
                {
                    itemList.Add(new AttributeItemRealm(nextArray[0], currentArray[1], nextArray[1]));
                }
            }
            // Pre-placed rows show the first itemList entries and hide the rest; any entries
            // beyond the row count are not shown.
            for (int i = 0; i < realm.fiveSpiritAttrChildItems.Length; i++)
            {
                UIFiveSpiritAttrChildItem childItem = realm.fiveSpiritAttrChildItems[i];
                if (itemList.Count > i)
                {
                    childItem.gameObject.SetActive(true);
                    childItem.UpdateItem(itemList[i]);
                }
                else
                {
                    childItem.gameObject.SetActive(false);
                }
            }
            if (currentRealm.m_nextId == 0)
            {
                realm.bottomPanel.SetActive(false);
            }
            else
            {
                realm.bottomPanel.SetActive(true);
                // m_costTools is id,need. For example, "5,20" with 12 owned shows a red 12
                // followed by /20. A field that fails to parse gives 0.
                string[] split1 = currentRealm.m_costTools.Split(',');
                int id = 0, need = 0;
                int.TryParse(split1[0], out id);
                int.TryParse(split1[1], out need);
                long count = CurrencyManager.Instance.GetCurrencyByType(id);
                
                if (count < need)
                {
                    realm.textCurrent.text = "<color=#F00>" + count + "</color>";
                }
                else
                {
                    realm.textCurrent.text = count.ToString();
                }
                realm.textNext.text = "/" + need;
                // The currency cost comes from the next realm's m_costCurrency as id,amount: the
                // id picks the icon and the amount is shown as written.
                string[] split2 = nextRealmDef.m_costCurrency.Split(',');
                int currencyId = 2000002;
                int.TryParse(split2[0], out currencyId);
                ResourceManager.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(currencyId), sprite =>
                {
                    realm.imageXiaohaoIcon.sprite = sprite;
                }, true);
                realm.textXiaohaoValue.text = split2[1];
            }
        }
    }
}
