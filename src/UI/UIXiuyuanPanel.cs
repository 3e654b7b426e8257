/*
 * Main Xiuyuan panel with a pick-up section (anima pool ball and extract button) and a strengthen
 * section for element types 1 to 5: holes, level, attribute, star bonuses and the pack of lingyuan
 * of the selected type. OnLoaded wires buttons, toggles, red points and game events, then requests
 * the pack and hole lists. The replies come back through the XiuYuan_PackList and XiuYuan_HoleList
 * events, which redraw through UpdatePackList and UpdateUIHoles. elementsType and holePosition are
 * set by the toggles and read by the click handlers when requests are sent. PreShow picks the
 * starting tab.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using System.Text;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIXiuyuanPanel : UIBase
    {
        public ToggleGroup toggleGroup;
        /// <summary>
        /// Filled in OnLoaded from toggleGroup's children, inactive ones included; PreShow indexes
        /// it by tab number and GetAutoRedPointCheck reads index 1.
        /// </summary>
        Toggle[] toggleTypes;
        Toggle[] toggleTitleButtons;

        #region PickUp
        [Header("聚灵池")]
        public GameObject centerImage;
        public Button buttonExtract;
        public Text textTotalAnimaValue;
        public Text textRefineNum;
        public GameObject lingchiBall;
        #endregion

        #region StrengthenYuan
        [Header("修元")]
        public VerticalLayoutGroup verticalLayoutGroup;
        public UIXiuyuanPanelItem verticalItem;
        public UIXiuyuanHoleItem[] holeItem;
        public GameObject titleButtons;

        #region 化元
        public Image imageRenGuang;
        public Image[] imageRenPionts;
        public Image imageElementsType;
        /// <summary>
        /// Indexed directly by elementsType; slot 0 is left empty so indexes 1 to 5 match the
        /// element type numbers.
        /// </summary>
        string[] imageElements = new string[] {
            string.Empty,
            "ry_jin",
            "ry_mu",
            "ry_shui",
            "ry_huo",
            "ry_tu"
        };

        public Button buttonMeltYuan;
        public Button buttonOnekey;
        public Button buttonDissolve;

        public Button buttonLevelUp;

        public Text textTotalValue;

        public Text textAttrValue;
        public Text textStarValue;
        public VerticalLayoutGroup verticalStarAttrs;
        public TextAttributeValue itemStarAttrs;

        public HorizontalLayoutGroup horizontalElementTypes;
        public HorizontalLayoutGroup horizontalStars;
        #endregion

        #endregion

        #region private
        /// <summary>
        /// Selected element type, 1 to 5, used as an index into imageElements, HoldIcon and
        /// HoldName.
        /// </summary>
        private int elementsType = 1;
        /// <summary>
        /// 1-based position of the selected hole, written by the hole toggles and read when an
        /// injection is requested.
        /// </summary>
        private int holePosition = 1;
        string[] elementTypeNames;
        /// <summary>
        /// Each entry holds one resource name per hole, separated by '、'; UpdateUIHoles takes the
        /// i-th name for hole i. Slot 0 is empty so the index equals the element type.
        /// </summary>
        string[] HoldIcon = new string[]{
            string.Empty,
            "1111001、1112001、1113001、1114001、1115001、1116001",
            "1511001、1512001、1513001、1514001、1515001、1516001",
            "1211001、1212001、1213001、1214001、1215001、1216001",
            "1311001、1312001、1313001、1314001、1315001、1316001",
            "1411001、1412001、1413001、1414001、1415001、1416001"
        };

        /// <summary>
        /// Filled in OnLoaded with a leading empty entry so the index equals the element type; each
        /// entry is split on '、' into one name per hole.
        /// </summary>
        string[] HoldName;

        /// <summary>
        /// These defaults are overwritten in OnLoaded from the SOULPICK global; TryParse stores 0
        /// when a part does not parse.
        /// </summary>
        private int costPick = 1000;
        private int maxAnimaValue = 50000;
        #endregion

        void UpdateLingchiBall()
        {
            long animaValue = CurrencyManager.GetInstance().GetCurrencyByType(Currency_Type.AnimaValue);
            // The fill fraction is clamped to 0..1; the 1f factor forces float division. E.g.
            // 12500 of 50000 gives 0.25, and 60000 of 50000 gives 1.
            float value = Mathf.Clamp01(animaValue *  1f / maxAnimaValue);
            // Writing to sharedMaterial changes the material itself, so every renderer using that
            // material shows the same progress.
            lingchiBall.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Progress", value);
            textTotalAnimaValue.text = animaValue + "/" + maxAnimaValue;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            // The leading comma adds an empty slot 0, so names line up with element types 1 to 5
            // and tab i reads entry i + 1.
            elementTypeNames = ("," + Helper.GetLanguage(50010137)).Split(',');
            HoldName = ("," + Helper.GetLanguage(50010138)).Split(',');
            // The SOULPICK value is read as "cost,max"; a value with fewer than two parts throws
            // on the index.
            string m_values = GlobalDefManager.Instance.GetDataByID(GlobalDef.SOULPICK).m_value;
            string[] str = m_values.Split(',');
            int.TryParse(str[0],out costPick);
            int.TryParse(str[1], out maxAnimaValue);
            // The label shows ten times the single pick cost.
            textRefineNum.text = String.Format(Helper.GetLanguage(50010139), (costPick * 10));

            toggleTypes = toggleGroup.GetComponentsInChildren<Toggle>(true);
            // Registered once at load, so currency changes redraw the anima ball and its text.
            GameEventManager.Instance.AddEvent(GameEventEnum.Currency_Changed, () => { UpdateLingchiBall(); });
            GameEventManager.Instance.AddEvent(GameEventEnum.XiuYuan_Pick, () => { });

            GameEventManager.Instance.AddEvent<List<ItemAttribute>>(GameEventEnum.XiuYuan_PackAdd, ShowAdd);
            GameEventManager.Instance.AddEvent(GameEventEnum.XiuYuan_PackList, UpdatePackList);
            GameEventManager.Instance.AddEvent(GameEventEnum.XiuYuan_HoleList, UpdateUIHoles);
            GameEventManager.Instance.AddEvent<LingYuanHole>(GameEventEnum.XiuYuan_Injection, (LingYuanHole lingYuanHole) =>
            {
                // 选中刚刚操作的铸印孔位
                holeItem[lingYuanHole.pos - 1].GetComponent<Toggle>().isOn = true;
            });

            buttonExtract.onClick.AddListener(() =>
            {
                // 判断精魄数量是否足够
                long animaValue = CurrencyManager.GetInstance().GetCurrencyByType(Currency_Type.AnimaValue);
                // The balance is checked locally, so the pick request is sent only when it covers
                // at least one pick of costPick.
                if (animaValue < costPick)
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010140));
                    return;
                }
                XiuyuanManager.Instance.ReqPick();
            });
            buttonMeltYuan.onClick.AddListener(() =>
            {
                UIManager.Instance.ShowUI("ui_xiuyuan_meltyuan_panel", elementsType);
            });

            buttonOnekey.onClick.AddListener(()=> {
                // 遍历当前元素背包所有灵玉，是否有界印，没有提示
                List<LingYuan> packList = XiuyuanManager.Instance.GetPackListByElementType(elementsType);
                bool isHave = false;
                foreach (var item in packList)
                {
                    YuanDef yuanDef = YuanDefManager.Instance.GetDataByID(item.modelId);
                    // Only items whose definition has m_type 1 count; finding one is enough to
                    // send the one-key request for the current type, otherwise a tip is shown.
                    if (yuanDef.m_type == 1)
                    {
                        isHave = true;
                        break;
                    }
                }
                if (isHave)
                {
                    XiuyuanManager.Instance.ReqInjectionOneKey(elementsType);
                }
                else
                {
                    GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010141));
                }
               
            });
            buttonDissolve.onClick.AddListener(()=> {
                UIManager.Instance.ShowUI("ui_xiuyuan_pick_panel", elementsType);
            });

            toggleTitleButtons = titleButtons.GetComponentsInChildren<Toggle>();

            // Both red-point checkers come from the second tab toggle; the level-up and one-key
            // buttons use the key "ButtonUp", and each title tab is added below under
            // "ElementsType_" plus its type number.
            AutoRedPointCheck auto1 = GetAutoRedPointCheck(TrackPointType.Repair_UpSteps);
            GameObject redPoint1 = buttonLevelUp.transform.Find("RedPoint").gameObject;
            auto1.AddDynamicRed(redPoint1, "ButtonUp");
            auto1.ClearContainsKeyRed("ElementsType_");

            AutoRedPointCheck auto2 = GetAutoRedPointCheck(TrackPointType.Repair_Inject);
            GameObject redPoint2 = buttonOnekey.transform.Find("RedPoint").gameObject;
            auto2.AddDynamicRed(redPoint2, "ButtonUp");
            auto2.ClearContainsKeyRed("ElementsType_");

            for (int i = 0; i < toggleTitleButtons.Length; i++)
            {
                // A per-iteration copy is needed because the lambdas would otherwise all share the
                // loop variable and see its final value.
                int tempI = i;
                toggleTitleButtons[i].transform.Find("Text").GetComponent<Text>().text = elementTypeNames[tempI + 1];
                toggleTitleButtons[i].onValueChanged.AddListener((bool value) => {
                    if (value)
                    {
                        // Turning a tab on sets the element type to tab index + 1, passes it to
                        // XiuyuanManager, and redraws the holes and pack for that type.
                        elementsType = tempI + 1;
                        XiuyuanManager.Instance.selectElementsType = elementsType;
                        UpdateUIHoles();
                        UpdatePackList();
                    }
                });

                {
                    GameObject redPoint01 = toggleTitleButtons[i].transform.Find("RedPoint").gameObject;
                    auto1.AddDynamicRed(redPoint01, "ElementsType_" + (tempI + 1));
                }

                {
                    GameObject redPoint01 = toggleTitleButtons[i].transform.Find("RedPoint2").gameObject;
                    auto2.AddDynamicRed(redPoint01, "ElementsType_" + (tempI + 1));
                }
            }

            for (int i = 0; i < holeItem.Length; i++)
            {
                int tempI = i;
                Toggle toggle = holeItem[i].GetComponent<Toggle>();
                toggle.onValueChanged.AddListener((bool value) => {
                    holePosition = tempI + 1;
                });
                // The first hole starts selected, so holePosition begins at 1.
                if (i == 0)
                {
                    toggle.isOn = true;
                }
            }
            UpdateLingchiBall();

            // The replies arrive through the events registered above, so those registrations must
            // come before these requests.
            XiuyuanManager.Instance.ReqPackList();
            XiuyuanManager.Instance.ReqHoleList();
        }

        private AutoRedPointCheck GetAutoRedPointCheck(TrackPointType type)
        {
            // Returns the checker on toggleTypes[1] whose type matches, or the first checker on it
            // when none matches.
            AutoRedPointCheck[] autoes = toggleTypes[1].GetComponents<AutoRedPointCheck>();
            foreach (AutoRedPointCheck item in autoes)
            {
                if (item.type == type)
                {
                    return item;
                }
            }
            return autoes[0];
        }

        private void ShowAdd(List<ItemAttribute> list)
        {
            // An empty list opens no award panel.
            if (list.Count > 0)
            {
                UIManager.Instance.ShowUI("ui_award_receive_panel", list);
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {

            base.PreShow(_pre_ui, _args);
            if (_args.Length > 0)
            {
                int showIndex;
                // The argument is read through ToString and parsed as a tab index; text that does
                // not parse gives 0, the first tab.
                int.TryParse(_args[0].ToString(), out showIndex);
                toggleTypes[showIndex].isOn = true;
            }
            else
            {
                toggleTypes[0].isOn = true;
            }
        }

        void UpdatePackList()
        {
            // 返回当前元素的灵玉背包
            List<LingYuan> packList = XiuyuanManager.Instance.GetPackListByElementType(elementsType);

            // Existing rows are reused in order, surplus rows are hidden, and rows are
            // instantiated from verticalItem when the pack is larger. E.g. 3 rows and 5 items
            // reuse rows 0 to 2 and create two new ones.
            UIXiuyuanPanelItem[] packItems = verticalLayoutGroup.GetComponentsInChildren<UIXiuyuanPanelItem>();
            if (packItems.Length > packList.Count)
            {
                for (int i = packList.Count; i < packItems.Length; i++)
                {
                    packItems[i].gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < packList.Count; i++)
            {
                var lingYuan = packList[i];

                UIXiuyuanPanelItem item;
                if (i < packItems.Length)
                {
                    item = packItems[i];
                }
                else
                {
                    item = UnityEngine.Object.Instantiate(verticalItem);
                    item.transform.SetParent(verticalLayoutGroup.transform);
                    item.transform.localScale = Vector3.one;
                }
                item.gameObject.SetActive(true);
                item.UpdateUI(lingYuan);
                // Rows are reused, so old listeners are removed; the new handler reads
                // elementsType and holePosition at click time, not when the row is built.
                item.button.onClick.RemoveAllListeners();
                item.button.onClick.AddListener(() =>
                {
                    // 判断元婴等级是否满级
                    LingYuanHole lingYuanHole = XiuyuanManager.Instance.GetHoleByPosition(elementsType, holePosition);
                    if (lingYuanHole != null)
                    {
                        LingYuanLevel lingYuanLevel = XiuyuanManager.Instance.GetLevelByElementType((int)lingYuanHole.type);
                        Yuan_levelDef yuan_LevelDef = Yuan_levelDefManager.Instance.GetDataByID(lingYuanLevel.modelId);
                        if (lingYuanHole.exp >= yuan_LevelDef.m_exp_up)
                        {
                            GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010142));
                            return;
                        }
                    }
                 

                    // 请求界印
                    XiuyuanManager.Instance.ReqInjection(lingYuan.id, holePosition, elementsType);
                });
            }
        }

        /// <summary>
        /// 更新孔位信息
        /// </summary>
        void UpdateUIHoles()
        {
            for (int i = 0; i < holeItem.Length; i++)
            {
                int tempI = i;
                LingYuanHole holeInfo = XiuyuanManager.Instance.GetHoleByPosition(elementsType, i + 1);
                // Each HoldName and HoldIcon entry needs at least as many '、'-separated parts as
                // there are hole items, or the index throws.
                string name = HoldName[elementsType].Split('、')[i];
                holeItem[i].UpdateUI(holeInfo,name);
                {
                    // Both the background and the icon get the sprite named for hole i; tempI
                    // keeps each async callback writing to its own hole.
                    string res = HoldIcon[elementsType].Split('、')[i];
                    ResourceManager.Instance.LoadSpriteAsset(res, (Sprite _sprite) =>
                    {
                        holeItem[tempI].imageIconBg.sprite = _sprite;
                    });
                }
                {
                    string res = HoldIcon[elementsType].Split('、')[i];
                    ResourceManager.Instance.LoadSpriteAsset(res, (Sprite _sprite) =>
                    {
                        holeItem[tempI].imageIcon.sprite = _sprite;
                    });
                }
            }

            ResourceManager.Instance.LoadSpriteAsset(imageElements[elementsType], (Sprite _sprite) =>
            {
                imageElementsType.sprite = _sprite;
            });

            textTotalValue.text = Helper.GetLanguage(50010143) + XiuyuanManager.Instance.GetMeltYuanExp();

            Yuan_meltDef yuanMaltDef = XiuyuanManager.Instance.GetYuanMeltDef();

            // All five element types are drawn regardless of the selection: the rank point shows
            // for levels above 0, the level text is empty at level 0, and ImageText shows when the
            // level exceeds the melt definition's m_start.
            for (int i = 0; i < 5; i++)
            {
                LingYuanLevel lingYuanInfo = XiuyuanManager.Instance.GetLevelByElementType(i + 1);
                Yuan_levelDef yuan_LevelDef = Yuan_levelDefManager.Instance.GetDataByID(lingYuanInfo.modelId);
                imageRenPionts[i].gameObject.SetActive(yuan_LevelDef.m_level > 0);

                GameObject obj = horizontalElementTypes.transform.GetChild(i).gameObject;

                if (yuan_LevelDef.m_level == 0)
                {
                    obj.transform.Find("Text").GetComponent<Text>().text = string.Empty;
                }
                else
                {
                    obj.transform.Find("Text").GetComponent<Text>().text = yuan_LevelDef.m_level.ToString();
                }
                GameObject redPoint = obj.transform.Find("ImageText").gameObject;
                redPoint.SetActive(yuan_LevelDef.m_level > yuanMaltDef.m_start);
            }
            buttonLevelUp.interactable = XiuyuanManager.Instance.isCanLevelUp(elementsType);

            LingYuanLevel lingYuanLevelInfo = XiuyuanManager.Instance.GetLevelByElementType(elementsType);
            Yuan_levelDef yuan_LevelDef1 = Yuan_levelDefManager.Instance.GetDataByID(lingYuanLevelInfo.modelId);
            imageRenGuang.gameObject.SetActive(yuan_LevelDef1.m_level > 0);

            StringBuilder builder = new StringBuilder();

            // The attribute name is language id 10010000 plus the attribute type; CRIT values are
            // divided by 10 and shown as a percent, e.g. 125 gives "12.5%", other types show the
            // raw value.
            if (lingYuanLevelInfo.attr != null)
            {
                int type = (int)lingYuanLevelInfo.attr.type;
                int temp = 10010000 + type;
                builder.Append(Helper.GetLanguage(temp));
                builder.Append("+");

                if (type == (int)AttributeType.CRIT)
                {
                    string url = ((lingYuanLevelInfo.attr.attrValue)/10f).ToString() + "%";
                    builder.Append(url);
                }
                else
                {
                    builder.Append(lingYuanLevelInfo.attr.attrValue);
                }
            }

            textAttrValue.text = builder.ToString();

            textStarValue.text = "×" + yuanMaltDef.m_start;


            // 化元按钮
            if (XiuyuanManager.Instance.isCanMeltYuan())
            {
                buttonMeltYuan.gameObject.SetActive(yuanMaltDef.m_nextId != 0);
            }
            else
            {
                buttonMeltYuan.gameObject.SetActive(false);
            }

            // The red-point checks run again after the holes and levels have been redrawn.
            RedPointsDataManager.Instance.DispatchUpdateRedCheck(TrackPointType.Repair_Inject);
            RedPointsDataManager.Instance.DispatchUpdateRedCheck(TrackPointType.Repair_UpSteps);
            RedPointsDataManager.Instance.DispatchUpdateRedCheck(TrackPointType.Repair_SolubleYuan);
            UpdateStarAttrs(yuanMaltDef);
        }


        /// <summary>
        /// 更新化元星星加成，和星级
        /// </summary>
        void UpdateStarAttrs(Yuan_meltDef yuanMeltDef)
        {
            // Previous star bonus rows are destroyed before new ones are added, so redraws do not
            // stack rows.
            foreach (var item in verticalStarAttrs.GetComponentsInChildren<TextAttributeValue>())
            {
                Destroy(item.gameObject);
            }

            int temp = 10010000;
            string[] attrs = yuanMeltDef.m_attr.Split(',');
            foreach (string item in attrs)
            {
                TextAttributeValue textAttributeValue = Instantiate(itemStarAttrs);
                Helper.AddChild(verticalStarAttrs.transform, textAttributeValue.transform);
                textAttributeValue.gameObject.SetActive(true);
                // Each m_attr entry is "type_value"; e.g. "3_50" gives the name from language id
                // 10010003 and the text "+50". An entry without '_' throws on attr[1].
                string[] attr = item.Split('_');
                int type;
                int.TryParse(attr[0], out type);
                string name = Helper.GetLanguage(temp + type);

                textAttributeValue.UpdateUI(1, name, "+" + attr[1]);
            }

            Toggle[] toggles = horizontalStars.GetComponentsInChildren<Toggle>();
            for (int i = 0; i < toggles.Length; i++)
            {
                // The first m_start star toggles are switched on and the rest off, e.g. m_start 2
                // with five stars lights stars 0 and 1.
                toggles[i].isOn = i < yuanMeltDef.m_start;
            }
        }

        #region Listener
        public void OnClickPrev()
        {
            // The type stays within 1 to 5; turning the matching tab on runs its listener, which
            // sets elementsType again and redraws.
            if (elementsType <= 1)
            {
                return;
            }

            elementsType--;
            for (int i = 0; i < toggleTitleButtons.Length; i++)
            {
                if (elementsType == i + 1)
                {
                    toggleTitleButtons[i].isOn = true;
                    break;
                }
            }
        }

        public void OnClickNext()
        {
            if (elementsType >= 5)
            {
                return;
            }

            elementsType++;
            for (int i = 0; i < toggleTitleButtons.Length; i++)
            {
                if (elementsType == i + 1)
                {
                    toggleTitleButtons[i].isOn = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 修元升级
        /// </summary>
        public void OnClickLevelUp()
        {
            // buttonLevelUp's interactable state is set in UpdateUIHoles from isCanLevelUp for the
            // same type.
            XiuyuanManager.Instance.ReqLevelUp(elementsType);
        }
        #endregion

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // The currency panel is shown with this panel and hidden again in OnHide.
            UIManager.Instance.ShowUI("ui_currency_panel");
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel");
        }
    }
}
