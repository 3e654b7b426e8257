/*
 * Builds the lists for the compound screen. UICompoundScrollType gathers base ids from the compose
 * table for the chosen type and creates one UICompoundScrollItem per id; for gems it reports a
 * toggled id straight to UICompoundPanel.SelectTargetItem. For equipment, turning a row on expands
 * it and passes its id to the nested UICompoundScrollLevel, whose level toggles turn that base id
 * plus a level offset into the target id sent to the same panel method. UICompoundTargetItem
 * compares what a compose target needs with what the bag holds, and UICompoundChildItem shows an
 * owned item and reports it when its toggle turns on.
 */
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Game;
using ProtoMessage;
using UI;
using System.Collections.Generic;

namespace UI
{
    public class UICompoundChildItem : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text textCount;

        public void UpdateUI(int itemId, Action<int> action)
        {
            GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemId);
            // Only items in Bag_Type.Bag are counted.
            int count = Game.ItemBagPack.Instance.GetItemNumber(itemId, Bag_Type.Bag);
      
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), delegate (Sprite _sprite)
            {
                imageQuality.sprite = _sprite;
            }, false);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite _sprite)
            {
                imageIcon.sprite = _sprite;
            }, false);
            textCount.text = count.ToString();
            // Only a toggle turning on calls action; turning off is ignored.
            imageQuality.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
            {
                if (value == true)
                {
                    action(itemId);
                }
            });
        }
    }

    public class UICompoundScrollItem : MonoBehaviour
    {
        public Text text;
        public Image imageDown;
        public Image imagUp;
        public UICompoundScrollLevel uiCompoundScrollLevel;

        /// <summary>
        /// Equipment rows start collapsed with only the down marker visible; every other type shows
        /// no markers and no level list.
        /// </summary>
        public void UpdateUI(int modelId, int selectType)
        {
            if (selectType == (int)COMPOUND_TYPE.EQUIP)
            {
                imageDown.gameObject.SetActive(true);
                imagUp.gameObject.SetActive(false);
                uiCompoundScrollLevel.gameObject.SetActive(false);
            }
            else
            {
                imageDown.gameObject.SetActive(false);
                imagUp.gameObject.SetActive(false);
                uiCompoundScrollLevel.gameObject.SetActive(false);
            }

            GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);
            // Every "1" followed by the language string 50020002 is cut from the name;
            // UICompoundScrollLevel labels its level toggles with a number followed by that same
            // string.
            text.text = goodsDef.m_name.Replace("1" + Helper.GetLanguage(50020002), string.Empty);
            transform.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
            {
                if (selectType == (int)COMPOUND_TYPE.EQUIP)
                {
                    imageDown.gameObject.SetActive(!value);
                    imagUp.gameObject.SetActive(value);
                    uiCompoundScrollLevel.gameObject.SetActive(value);
                    // The row is 450 high when expanded, to fit the level list, and 60 when
                    // collapsed; the parent layout is rebuilt at once so the rows below move in
                    // the same frame.
                    RectTransform rectTransfrom = transform.GetComponent<RectTransform>();
                    Vector2 size = rectTransfrom.sizeDelta;
                    if (value == true)
                    {
                        size.y = 450;
                        // The level list reads baseModelId only when a level toggle turns on, so
                        // setting it here, before any level is picked, is enough.
                        uiCompoundScrollLevel.SetBaseModelId(modelId);
                    }
                    else
                    {
                        size.y = 60;
                    }
                    rectTransfrom.sizeDelta = size;
                    LayoutRebuilder.ForceRebuildLayoutImmediate(transform.parent.GetComponent<RectTransform>());
                }
                else
                {
                    imageDown.gameObject.SetActive(false);
                    imagUp.gameObject.SetActive(false);
                    uiCompoundScrollLevel.gameObject.SetActive(false);
                }
            }
            );
        }
    }

    public class UICompoundScrollLevel : MonoBehaviour
    {
        public UICompoundPanel uiCompoundPanel;
        public VerticalLayoutGroup _verticalLayout;
        public Toggle _prefabItem;

        private int baseModelId;

        /// <summary>
        /// The level toggles are built once in Awake; SetBaseModelId later changes only which ids
        /// they map to.
        /// </summary>
        private void Awake()
        {
            UpdateUI();
        }

        public void SetBaseModelId(int modelId)
        {
            baseModelId = modelId;
        }

        private void UpdateUI()
        {
            // Global entry 44 holds a comma-separated pair, read as the lowest and highest level;
            // both parts must be present, and a part that fails to parse becomes 0.
            GlobalDef globalDef = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(44);
            string[] pString = globalDef.m_value.Split(',');
            int levelMin = 0;
            int.TryParse(pString[0], out levelMin);
            int levelMax = 0;
            int.TryParse(pString[1], out levelMax);
            UICompoundScrollItem[] btnToggles = _verticalLayout.GetComponentsInChildren<UICompoundScrollItem>();

            // Destroy takes effect at the end of the frame, so the old rows still sit under the
            // layout until then.
            foreach (var t in btnToggles)
            {
                Destroy(t.gameObject);
            }

            // Both bounds are inclusive, so a pair of 1,5 makes five toggles.
            for (int i = levelMin; i <= levelMax; i++)
            {
                // tempI copies the loop value so that each listener keeps its own level instead of
                // sharing the single for-loop variable.
                var tempI = i;
                Toggle toggle = Instantiate<Toggle>(_prefabItem);
                toggle.transform.SetParent(_verticalLayout.transform);
                toggle.transform.localScale = Vector3.one;
                toggle.gameObject.name = "Item" + i;
                toggle.gameObject.SetActive(true);
                toggle.GetComponentInChildren<Text>().text = i + Helper.GetLanguage(50020002);
                toggle.onValueChanged.AddListener((bool value) =>
                {
                    if (value == true)
                    {
                        // Levels map to consecutive ids counted from the base: with baseModelId
                        // 3001, level 1 gives 3001 and level 4 gives 3004.
                        int targetId = baseModelId - 1 + tempI;
                        uiCompoundPanel.SelectTargetItem(targetId);
                    }
                }
                );
            }
        }
    }

    public class UICompoundScrollType : MonoBehaviour
    {
        public UICompoundPanel uiCompoundPanel;
        public UICompoundScrollItem _prefabItem;
        public VerticalLayoutGroup _verticalLayoutGroup;
        private List<UICompoundScrollItem> scrollItems = new List<UICompoundScrollItem>();
        /// <summary>
        /// Index of the equipment row that was last turned on; it stays -1 until a row is turned
        /// on.
        /// </summary>
        private int selectIndex = -1;

        private void Awake()
        {
        }

        public void UpdateUI(int selectType)
        {
            List<int> baseIds = new List<int>();
            baseIds.AddRange(InitComposeDate(selectType));
            // scrollItems is refilled in step with the new rows, so index j in it matches the row
            // whose tempI is j.
            scrollItems.Clear();
            UICompoundScrollItem[] btnToggles = _verticalLayoutGroup.GetComponentsInChildren<UICompoundScrollItem>(true);
            foreach (var t in btnToggles)
            {
                Destroy(t.gameObject);
            }

            for (int i = 0; i < baseIds.Count; i++)
            {
                var tempI = i;
                var item = Instantiate<UICompoundScrollItem>(_prefabItem);
                item.transform.SetParent(_verticalLayoutGroup.transform);
                item.transform.localScale = Vector3.one;
                item.gameObject.name = "Item" + i;
                item.gameObject.SetActive(true);
                item.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
                {
                    // Gem rows send their base id on every change, whether the toggle turns on or
                    // off.
                    if (selectType == (int)COMPOUND_TYPE.GEM)
                    {
                        uiCompoundPanel.SelectTargetItem(baseIds[tempI]);
                    }
                    else
                    {
                        if (value == true)
                        {
                            // Turning an equipment row on hides every row except that row and the
                            // one right after it. With five rows, choosing row 2 leaves rows 2 and
                            // 3 visible, and choosing the last row leaves only that row.
                            for (int j = 0; j < scrollItems.Count; j++)
                            {
                                if (j == tempI)
                                {
                                    scrollItems[j].gameObject.SetActive(true);
                                    selectIndex = j;
                                }
                                else
                                {
                                    scrollItems[j].gameObject.SetActive(false);
                                }
                            }
                            if (selectIndex + 1 < scrollItems.Count)
                            {
                                scrollItems[selectIndex + 1].gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            // Turning off the row that was last turned on shows all rows again;
                            // turning off any other row changes nothing.
                            if (selectIndex == tempI)
                            {
                                for (int j = 0; j < scrollItems.Count; j++)
                                {
                                    scrollItems[j].gameObject.SetActive(true);
                                }
                            }
                        }
                    }
                });
                item.UpdateUI(baseIds[i], selectType);
                scrollItems.Add(item);
            }
        }

        /// <summary>
        /// Equipment keeps entries of type 1 at gem level 1, gems keep entries of type 2, and any
        /// other selectType gives an empty list. The order follows the manager's data enumeration.
        /// </summary>
        private List<int> InitComposeDate(int selectType)
        {
            List<int> baseIds = new List<int>();
            var itemer = Util.SingleInstance.SingleInstance<Goods_composeDefManager>.Instance.data.GetEnumerator();
            while(itemer.MoveNext())
            {
                var kvpair = itemer.Current;
                Goods_composeDef goodsCompoundDef = kvpair.Value;
                if (selectType == (int)COMPOUND_TYPE.EQUIP)
                {
                    if (goodsCompoundDef.m_type == 1 && goodsCompoundDef.m_gem_level == 1)
                    {
                        baseIds.Add(goodsCompoundDef.m_id);
                    }
                }
                else if (selectType == (int)COMPOUND_TYPE.GEM)
                {
                    if (goodsCompoundDef.m_type == 2)
                    {
                        baseIds.Add(goodsCompoundDef.m_id);
                    }
                }
            }
            return baseIds;
        }
    }

    public class UICompoundTargetItem : MonoBehaviour
    {
        public Text textNeedNum;
        public Text textHaveNum;
        public Image imageQuality;
        public Image imageIcon;
        public GetWay imageAdd;

        public void UpdateUI(int targetId,int count)
        {
            // Target id 0 hides the slot and skips every lookup.
            if (targetId == 0)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            Goods_composeDef goodsCompoundDef = Util.SingleInstance.SingleInstance<Goods_composeDefManager>.Instance.GetDataByID(targetId);
            // m_condition_id is a comma list whose first entry is taken as the base item, and the
            // need is the number of entries times count; for "2001,2001,2001" and count 2, the
            // need is 6.
            List<string> conditonList = new List<string>(goodsCompoundDef.m_condition_id.Split(','));
            int baseId;
            int.TryParse(conditonList[0], out baseId);
            int baseIdNum = Game.ItemBagPack.Instance.GetItemNumber(baseId, Bag_Type.Bag);
            int needBaseNum = conditonList.Count * count;
            GoodsDef goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(baseId);

            // The GetWay marker appears when the bag holds fewer items than needed, and its itemID
            // is set in either case.
            if (baseIdNum < needBaseNum)
            {
                imageAdd.gameObject.SetActive(true);
            }
            else
            {
                imageAdd.gameObject.SetActive(false);
            }
            imageAdd.itemID = baseId;
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), delegate (Sprite _sprite)
            {
                imageQuality.sprite = _sprite;
            }, false);
            Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, delegate (Sprite _sprite)
            {
                imageIcon.sprite = _sprite;
            }, false);
            textNeedNum.text =  Helper.GetLanguage(50010236)+":"+needBaseNum;
            // The owned count is wrapped in a rich-text colour tag; the need line has no colour.
            textHaveNum.text =  Helper.GetLanguage(50010237)+":<color=#32f29f>" + baseIdNum + "</color>";
        }
    }
}
