/*
 * Upgrades a jewel by feeding it lower jewels from the bag and buying the rest. PreShow takes the
 * jewel's model id, equipment position type and grid id, and UpdateUI looks up the next level. If
 * there is no next level the panel closes; otherwise UpdateUseItems works out which bag jewels to
 * consume and how many bought jewels cover the remaining experience. OnClickJewelUp sends those
 * two lists, and the Jewel_LevelUp response replaces the model id and repeats the calculation.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIEquipStonePanel : UIBase
    {
        public GoodsInfoItem goodsItemTop;
        public GoodsInfoItem goodsItemBottom;
        public Toggle toggleBag;
        public Text textExpend;
        public Image imageExpend;
        public Button buttonCompound;
        public GridLayoutGroup gridLayoutCheck;
        public GoodsInfoItem gridItemCheck;
        private int modelid;
        /// <summary>
        /// Next level id from m_nextid; 0 means there is no next level.
        /// </summary>
        private int nextId;
        private int equipPosType;
        private int gridId;
        /// <summary>
        /// Bag jewels to consume, rebuilt by each UpdateUseItems call and sent as they stand by
        /// OnClickJewelUp.
        /// </summary>
        private List<GoodsIdNum> goodsIdNum = new List<GoodsIdNum>();
        private List<GoodsIdNum> goodsIdNumBuy = new List<GoodsIdNum>();

        public override void OnLoaded()
        {
            base.OnLoaded();

            GameEventManager.Instance.AddEvent<JewelUpResponse>(GameEventEnum.Jewel_LevelUp, UpdateResp);

            // Switching the bag toggle reruns the calculation, because with it off no bag jewels
            // are counted.
            toggleBag.onValueChanged.AddListener((value) => {
                UpdateUseItems();
            });
        }

        private void UpdateResp(JewelUpResponse response)
        {
            this.modelid = response.modelId;

            // Passing false suppresses the max-level tip, so an upgrade that reaches the top level
            // closes the panel silently.
            UpdateUI(false);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // The arguments must be boxed ints in this order: model id, equipment position type,
            // grid id.
            modelid = (int)_args[0];
            equipPosType = (int)_args[1];
            gridId = (int)_args[2];

            UpdateUI(true);
        }

        private void UpdateUseItems()
        {
            goodsIdNum.Clear();
            goodsIdNumBuy.Clear();

            GoodsDef currentDef = GoodsDefManager.Instance.GetDataByID(modelid);
            Jewel_upDef nextDef = Jewel_upDefManager.Instance.GetDataByID(nextId);
            // Experience starts at the current jewel's own m_exp, and consumed or bought jewels
            // are added on top until nextDef.m_exp is reached.
            int exp = Jewel_upDefManager.Instance.GetDataByID(modelid).m_exp;

            GoodsInfoItem[] gridItems = gridLayoutCheck.GetComponentsInChildren<GoodsInfoItem>();
            foreach (var item in gridItems)
            {
                GameObject.Destroy(item.gameObject);
            }

            if (toggleBag.isOn)
            {
                // Candidates are chosen by the current jewel's sub type and the next level, then
                // sorted by configID, highest first, so higher ids are used first.
                List<Item> items = ItemBagPack.Instance.GetJewelItems(currentDef.m_subType, nextDef.m_level);

                items.Sort((Item x, Item y) => {
                    return y.configID.CompareTo(x.configID);
                });

                foreach (var item in items)
                {
                    int num = 0;
                    // Copies are taken while the total stays within nextDef.m_exp. For example,
                    // with exp 10, a target of 100, a jewel exp of 40 and three in the bag, 50 and
                    // 90 fit but a third would give 130, so num is 2. The break ends only this
                    // jewel, so a later jewel with lower exp can still fit.
                    for (int i = 0; i < item.number; i++)
                    {
                        Jewel_upDef jewel_UpDef = Jewel_upDefManager.Instance.GetDataByID(item.configID);

                        if (exp + jewel_UpDef.m_exp <= nextDef.m_exp)
                        {
                            exp += jewel_UpDef.m_exp;
                            num++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (num > 0)
                    {
                        GoodsIdNum goodsId = new GoodsIdNum();
                        goodsId.num = num;
                        goodsId.modelId = item.configID;
                        goodsIdNum.Add(goodsId);
                    }

                    // A grid entry is made for every candidate, showing num even when it is 0.
                    GoodsInfoItem goodsItem = GameObject.Instantiate<GoodsInfoItem>(gridItemCheck);
                    Util.Helper.AddChild(gridLayoutCheck.transform, goodsItem.transform);
                    goodsItem.UpdateUI(item.configID, num.ToString());
                    goodsItem.gameObject.SetActive(true);
                }
            }
            
            // buyId keeps modelid above its last two digits and sets those digits to 01; for
            // example, 30405 gives diff 5 and buyId 30401.
            int diff = modelid % 100;

            int buyId = modelid - diff + 1;
            Jewel_upDef buyDef = Jewel_upDefManager.Instance.GetDataByID(buyId);

            int copper = 0;

            int levelUpNum = 0;

            if (toggleBag.isOn)
            {
                // The number to buy rounds the shortfall up: a target of 100, exp 90 and a buy exp
                // of 3 give ceil(3.33) = 4, costing 4 times the shop's current price. If exp
                // already equals the target, nothing is bought.
                levelUpNum = (int)Math.Ceiling((nextDef.m_exp - exp) * 1.0f / buyDef.m_exp);

                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(buyId);
                Shop_scoreDef shop_ScoreDef = Shop_scoreDefManager.Instance.GetDataByID(goodsDef.m_shop_goods_id);
                copper = levelUpNum * shop_ScoreDef.m_goods_price_current;
            }
            else
            {
                levelUpNum = Mathf.CeilToInt((nextDef.m_exp - exp) * 1.0f / buyDef.m_exp);
                GoodsDef goodsDef = GoodsDefManager.Instance.GetDataByID(buyId);
                Shop_scoreDef shop_ScoreDef = Shop_scoreDefManager.Instance.GetDataByID(goodsDef.m_shop_goods_id);
                copper = levelUpNum * shop_ScoreDef.m_goods_price_current;
            }

            if (levelUpNum > 0)
            {
                GoodsIdNum goodsId = new GoodsIdNum();
                goodsId.num = levelUpNum;
                goodsId.modelId = buyId;
                goodsIdNumBuy.Add(goodsId);
            }

            textExpend.text = copper.ToString();
            GoodsDef expendGoodsDef = GoodsDefManager.Instance.GetDataByID(buyId);
            // The cost label sits two levels above textExpend.
            textExpend.transform.parent.parent.GetComponent<Text>().text = Util.Helper.GetLanguage(840) + expendGoodsDef.m_name + "：";

            ResourceManager.Instance.LoadSpriteAsset(expendGoodsDef.m_icon, sprite => {
                imageExpend.sprite = sprite;
            });
        }

        private void UpdateUI(bool isPreShow)
        {
            nextId = Jewel_upDefManager.Instance.GetDataByID(modelid).m_nextid;

            if (nextId == 0)
            {
                // The tip appears only when the panel is being opened.
                if (isPreShow)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(50010025));
                }
                HideSelf();
                return;
            }

            goodsItemTop.UpdateUI(modelid, "0");
            goodsItemBottom.UpdateUI(nextId, "0");

            UpdateUseItems();
        }

        public void OnClickJewelUp()
        {
            // Sends the lists from the latest UpdateUseItems call without recomputing them.
            JewelManager.Instance.RequestJewelUp(equipPosType, gridId, modelid, goodsIdNum, goodsIdNumBuy);
        }
    }
}
