/*
 * Drives the god weapon upgrade screen for the position held in currentPos. It shows the weapon's
 * name, icon, level and experience bar, its level and star attribute rows, and the star-up costs.
 * It also runs a material picker. Bag items clicked in the grid are added to useItemsId, which
 * fills a fixed row of goodsItems slots and is sent with the level-up request; clicking a slot
 * takes its item back out. OnEnable subscribes to the weapon and backpack update events and
 * redraws everything, and OnDisable unsubscribes, so the panel only refreshes while it is active.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using Object = UnityEngine.Object;

namespace UI
{
    public class ShenWuPanel : MonoBehaviour
    {
        public Text textName;
        public Image imageIcon;
        public Image imageLevel;

        public Text textProgress;
        public Image imageProgress1;

        public Image imageProgress2;

        public Text textLevel;
        public Text textVipAdd;
        public GoodsInfoItem[] goodsItems;


        public VerticalLayoutGroup verticalLayout1;
        public ShenWuAttrItemPanel attrItem1;
        public GridLayoutGroup gridLayoutGroup;
        public GoodsInfoItem gridLayoutItem;

        public VerticalLayoutGroup verticalLayout2;
        public ShenWuAttrItemPanel attrItem2;
        public GridLayoutGroup gridLayoutGroup2;
        public GoodsInfoItem gridLayoutItem2;
        /// <summary>
        /// Weapon position passed to each ShenWuManager lookup and request.
        /// </summary>
        private int currentPos;
        /// <summary>
        /// Items picked as level-up material, in the order they were picked. Both ways of adding
        /// items check the free slots, so the count never exceeds goodsItems.Length. The list is
        /// created in Awake, which Unity runs before the first OnEnable that reads it.
        /// </summary>
        private List<Item> useItemsId;

        private void Awake()
        {
            useItemsId = new List<Item>();
        }

        //刷新神武
        private void UpdateShenWu()
        {
            // A position with no info leaves the whole display unchanged, including the star cost
            // grid, because UpdateShenWuStar is only called at the end.
            var info = BaseManager<ShenWuManager>.Instance.GetGodPosInfo(currentPos);

            if (info == null)
            {
                return;
            }

            var levelDef = SingleInstance<God_levelDefManager>.instance.GetDataByID(info.levelId);

            var goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(levelDef.m_goods_id);

            textName.text = goodsDef.m_name;
            textLevel.text = levelDef.m_level + 50020002.GetLanguage();
            textProgress.text = info.exp + "/" + levelDef.m_need_exp;

            // Clamped so that surplus experience just fills the bar: 150 of 100 gives 1.5, which
            // is shown as 1.
            imageProgress2.fillAmount = Mathf.Min(info.exp / (float) levelDef.m_need_exp, 1.0f);

            var oldItems = verticalLayout1.GetComponentsInChildren<ShenWuAttrItemPanel>();
            foreach (var oldItem in oldItems)
            {
                Object.Destroy(oldItem.gameObject);
            }

            // Builds one row per comma-separated level attribute. Each row gets the next level's
            // definition so it can show the current and next values side by side.
            var strs = levelDef.m_level_ability.Split(',');
            foreach (var str in strs)
            {
                var nextDef = SingleInstance<God_levelDefManager>.instance.GetDataByID(levelDef.m_next_id);
                var attrItem = Object.Instantiate(attrItem1);
                Helper.AddChild(verticalLayout1.transform, attrItem.transform);
                attrItem.UpdateUI(str, nextDef);
                attrItem.gameObject.SetActive(true);
            }

            var starDef = SingleInstance<God_starDefManager>.instance.GetDataByID(info.starId);
            var oldItems2 = verticalLayout2.GetComponentsInChildren<ShenWuAttrItemPanel>();
            foreach (var oldItem in oldItems2)
            {
                Object.Destroy(oldItem.gameObject);
            }

            // The star rows are built the same way, from the star definition and the star
            // definition that follows it.
            var strs2 = starDef.m_ability.Split(',');
            foreach (var str2 in strs2)
            {
                var nextDef2 = SingleInstance<God_starDefManager>.instance.GetDataByID(starDef.m_next_id);
                var attrItem2 = Object.Instantiate(this.attrItem2);
                Helper.AddChild(verticalLayout2.transform, attrItem2.transform);
                attrItem2.UpdateUI(str2, nextDef2);
                attrItem2.gameObject.SetActive(true);
            }

            // Sprites load asynchronously, so the star and icon images may change after this
            // method has returned.
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                BaseManager<ShenWuManager>.instance.GetStarImageName(starDef.m_id),
                delegate(Sprite sprite) { imageLevel.sprite = sprite; }, true);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                levelDef.m_icon,
                delegate(Sprite sprite) { imageIcon.sprite = sprite; }, true);
            UpdateShenWuStar();
        }

        private void UpdateGoodsItems()
        {
            // Slots below useItemsId.Count show a chosen item with the count text "1". The
            // remaining slots hide their icon and go back to the quality-1 frame.
            for (int i = 0; i < goodsItems.Length; i++)
            {
                if (useItemsId.Count > i)
                {
                    goodsItems[i].imageIcon.gameObject.SetActive(true);
                    // Copied into a local so each click handler removes its own item and does not
                    // read the shared loop index later.
                    var item = useItemsId[i];
                    goodsItems[i].UpdateUI(item.m_defInfo.m_id, "1", delegate(GameObject gameObject)
                    {
                        // After removing the item, redraws the slots and rebuilds the bag from
                        // GetEquipItems with the shorter selection.
                        useItemsId.Remove(item);
                        UpdateGoodsItems();
                        UpdateBagPack();
                    });
                }
                else
                {
                    goodsItems[i].imageIcon.gameObject.SetActive(false);
                    var goodsItem = goodsItems[i];
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1),
                        delegate(Sprite sprite)
                        {
                            goodsItem.imageQuality.sprite = sprite;
                        }, true);
                }
            }
        }

        //刷新背包
        private void UpdateBagPack()
        {
            // The bag grid is rebuilt from scratch on every call, from what GetEquipItems returns
            // for the current selection.
            var temps = BaseManager<ShenWuManager>.instance.GetEquipItems(useItemsId);
            var oldItems = gridLayoutGroup.GetComponentsInChildren<GoodsInfoItem>();
            foreach (var oldItem in oldItems)
            {
                Object.Destroy(oldItem.gameObject);
            }

            foreach (var item in temps)
            {
                var gridItem = Object.Instantiate(gridLayoutItem);
                Helper.AddChild(gridLayoutGroup.transform, gridItem.transform);
                gridItem.UpdateUI(item.m_defInfo.m_id, item.number.ToString(),
                    delegate(GameObject gameObject)
                    {
                        // When every slot is taken, a click only shows the item's tip. Otherwise
                        // the item is appended and both views are redrawn.
                        if (useItemsId.Count >= goodsItems.Length)
                        {
                            UIItemSimpleTips.Show(item.m_defInfo.m_id);
                        }
                        else
                        {
                            useItemsId.Add(item);
                            UpdateGoodsItems();
                            UpdateBagPack();
                        }
                    });
                gridItem.gameObject.SetActive(true);
            }
        }

        //刷新神武升级星
        private void UpdateShenWuStar()
        {
            var oldItems = gridLayoutGroup2.GetComponentsInChildren<GoodsInfoItem>();
            foreach (var oldItem in oldItems)
            {
                Object.Destroy(oldItem.gameObject);
            }

            var info = BaseManager<ShenWuManager>.Instance.GetGodPosInfo(currentPos);
            if (info == null)
            {
                return;
            }

            var starDef = SingleInstance<God_starDefManager>.instance.GetDataByID(info.starId);
            // The star cost is a ';'-separated list of id_count pairs. For example,
            // "1001_5;1002_3" gives two cells: goods 1001 with text 5 and goods 1002 with text 3.
            // An id that fails to parse shows goods id 0.
            var strs = starDef.m_consume.Split(';');
            foreach (var str in strs)
            {
                var idNum = str.Split('_');
                int goodsId;
                int.TryParse(idNum[0], out goodsId);
                var gridItem = Object.Instantiate(gridLayoutItem2);
                Helper.AddChild(gridLayoutGroup2.transform, gridItem.transform);
                gridItem.UpdateUI(goodsId, idNum[1]);
                gridItem.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Subscribes first so later changes redraw the panel, then draws the weapon, bag and slots
        /// once for the current state.
        /// </summary>
        private void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.ShenWu_Info_Update, UpdateShenWu);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBagPack);
            UpdateShenWu();
            UpdateBagPack();
            UpdateGoodsItems();
        }

        /// <summary>
        /// Removes the same two handlers, so a hidden panel stops redrawing.
        /// </summary>
        private void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.ShenWu_Info_Update, UpdateShenWu);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBagPack);
        }


        public void OnClickLianHun()
        {
            UIManager.Instance.ShowUI("ui_shenwu_panel");
        }


        public void OnClickLevelUp()
        {
            // Sends each chosen item's id, in the order the items were picked.
            var itemNumbers = new List<long>();
            foreach (var item in useItemsId)
            {
                itemNumbers.Add(item.ID);
            }

            BaseManager<ShenWuManager>.instance.ReqGodWeaponUpLevel(currentPos, itemNumbers);
        }

        public void OnClickStarUp()
        {
            BaseManager<ShenWuManager>.instance.ReqGodWeaponUpStar(currentPos);
        }

        /// <summary>
        /// Fills only the free slots, taking candidates in list order. With 6 slots, 2 already
        /// chosen and 10 candidates, the first 4 candidates are added.
        /// </summary>
        public void OnClickAddOneKey()
        {
            var temps = BaseManager<ShenWuManager>.instance.GetEquipItems(useItemsId);
            int index = 0;
            for (int i = useItemsId.Count; i < goodsItems.Length && index < temps.Count; i++)
            {
                useItemsId.Add(temps[index]);
                index++;
            }

            UpdateGoodsItems();
            UpdateBagPack();
        }
    }
}
