/*
 * Shows an event panel with a grid of targets, tiered rewards, an exchange list, owned currency
 * counts and a countdown. OnLoaded caches the item components under the three containers. OnShow
 * subscribes UpdateUI and UpdateItems to game events and draws once, and OnHide removes both
 * subscriptions. UpdateUI pairs definition tables, sorted by m_id, with the manager's data at the
 * same index, then calls UpdateItems. FixedUpdate refreshes the countdown text on every physics
 * step.
 */
using Game;
using ProtoMessage;
using System;
using System.Linq;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIXXDZZPanel : UIBase
    {
        public GameObject targetPanel;
        public GameObject rewardPanel;
        public GameObject exchangePanel;
        public Text textTime;
        public Image[] textNums;
        /// <summary>
        /// Filled in OnLoaded and indexed by the position of the sorted definitions, so each array
        /// needs at least as many children as its table has rows.
        /// </summary>
        UIXXDZZTargetItemPanel[] targetItems;
        UIKHLGItemPanel[] rewardItems;
        UIXXDZZExchangeItemPanel[] exchangeItems;
        public override void OnLoaded()
        {
            base.OnLoaded();
            // Items are matched to definitions purely by position, so the child order in the
            // hierarchy must follow the m_id order.
            targetItems = targetPanel.GetComponentsInChildren<UIXXDZZTargetItemPanel>();
            rewardItems = rewardPanel.GetComponentsInChildren<UIKHLGItemPanel>();
            exchangeItems = exchangePanel.GetComponentsInChildren<UIXXDZZExchangeItemPanel>();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // A battle event triggers a full redraw, while a backpack change only redraws the
            // exchange entries and the owned counts.
            GameEventManager.Instance.AddEvent(GameEventEnum.XiuXianBigBattle, UpdateUI);
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);
            UpdateUI();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.XiuXianBigBattle, UpdateUI);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);
        }

        private void UpdateItems()
        {
            // The i-th exchange definition in m_id order is paired with the manager's exchange at
            // index i and with the i-th exchange item.
            var list = Util.SingleInstance.SingleInstance<XiuXianBigBattleExchangeDefManager>.instance.
                data.Values.OrderBy(v => v.m_id).ToList();
            for (int i = 0; i < list.Count; i++)
            {
                var def = list[i];
                var change = XiuXianBigBattleManager.instance.GetExchangeByIndex(i);
                exchangeItems[i].UpdateUI(def, change);
            }
            // Global definition 187 holds comma-separated goods ids, one per textNums slot, so it
            // needs at least textNums.Length entries.
            var goods = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(187).m_value.Split(new char[] { ',' });
            for (int i = 0; i < textNums.Length; i++)
            {
                // If parsing fails, id stays 0.
                int.TryParse(goods[i], out int id);
                var goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(id);
                // The image is copied to a local so the asynchronous sprite callback fills its own
                // slot and not the last one in the loop.
                var image = textNums[i];
                ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, (sprite =>
                {
                    image.sprite = sprite;
                }), true);
                var num = ItemBagPack.Instance.GetItemNumber(id, Bag_Type.Bag);
                textNums[i].transform.Find("Text").GetComponent<Text>().text = num.ToString();
            }
        }

        private void UpdateUI()
        {
            // Targets are sorted by m_id and treated as a grid four per row: index i is in row i /
            // 4 and column i % 4.
            var targetlist = Util.SingleInstance.SingleInstance<XiuXianBigBattleTargetDefManager>.instance.
                data.Values.OrderBy(v => v.m_id).ToList();
            for (int i = 0; i < targetlist.Count; i++)
            {
                var def = targetlist[i];
                var target = XiuXianBigBattleManager.instance.GetTargetByIndex(i);
                // A target whose reward string does not parse is skipped entirely, and its item
                // keeps whatever it showed before.
                if (Helper.AwardStringToItemAndNum(def.m_reward, out GoodsDef goodsDef, out int goodsNum))
                {
                    // A null target or status 0 counts as unfinished, and clicking it shows
                    // progress with a button that runs def.m_function and closes this panel.
                    // Status 1 gets a claim request. Any other status gets no click handler.
                    if (target == null || target.status == 0)
                    {
                        // The progress count is captured when the list is built, so the tip shows
                        // the value from the last refresh.
                        var alreadyNum = target == null ? 0 : target.alreadyTarget;
                        targetItems[i].UpdateUITarget(target, goodsDef.m_id, goodsNum.ToString(), (loo) =>
                        {
                            // The required count is the second comma field of m_condition; for
                            // example, m_condition "a,10" with alreadyNum 3 gives name + "(3/10)".
                            string content = def.m_name + string.Format("({0}/{1})", alreadyNum, def.m_condition.Split(new char[] { ',' })[1]);
                            System.Action action = () =>
                            {
                                UIHelper.GoFunction(def.m_function);
                                this.HideSelf();
                            };
                            UIManager.Instance.ShowUI("ui_xxdzz_tips_panel", content, Helper.GetLanguage(50010070), def.m_reward, action);
                        });
                    }
                    else if (target.status == 1)
                    {
                        targetItems[i].UpdateUITarget(target, goodsDef.m_id, goodsNum.ToString(), (loo) =>
                        {
                            System.Action action = () =>
                            {
                                XiuXianBigBattleManager.instance.RequestTarget(target.modelId);
                            };
                            UIManager.Instance.ShowUI("ui_xxdzz_tips_panel", def.m_name, Helper.GetLanguage(50010071), def.m_reward, action);
                        });
                    }
                    else
                    {
                        targetItems[i].UpdateUITarget(target, goodsDef.m_id, goodsNum.ToString(), null);
                    }
                    //当前是每行的结尾
                    if ((i + 1) % 4 == 0)
                    {
                        // Row rewards use reward indices 0 to 3; for example, i = 7 ends row 1 and
                        // reads GetRewardByIndex(1). The toggle is on once that reward exists with
                        // a non-zero status.
                        var reward = XiuXianBigBattleManager.instance.GetRewardByIndex(i / 4);
                        targetItems[i].toggleRight.isOn = reward != null && reward.status != 0;
                    }
                    // Only the fourth row (i from 12 to 15) shows column rewards, at indices 4 to
                    // 7; for example, i = 13 reads GetRewardByIndex(5).
                    if (i / 4 == 3)
                    {
                        var reward = XiuXianBigBattleManager.instance.GetRewardByIndex(i % 4 + 4);
                        targetItems[i].toggleDown.isOn = reward != null && reward.status != 0;
                    }
                }
            }
            // Reward definitions use the same reward index space as the row and column toggles
            // above.
            var rewardlist = Util.SingleInstance.SingleInstance<XiuXianBigBattleRewardDefManager>.instance.data.Values.OrderBy(v => v.m_id).ToList();
            for (int i = 0; i < rewardlist.Count; i++)
            {
                var def = rewardlist[i];
                if (Helper.AwardStringToItemAndNum(def.m_reward, out GoodsDef goodsDef, out int goodsNum))
                {
                    var reward = XiuXianBigBattleManager.instance.GetRewardByIndex(i);
                    // Status 1 gets a claim handler and the red dot, and status 2 shows the
                    // ImageLingqu marker.
                    if (reward != null && reward.status == 1)
                    {
                        rewardItems[i].UpdateUIKHLG(goodsDef.m_id, goodsNum.ToString(), (go) =>
                        {
                            System.Action action = () =>
                            {
                                XiuXianBigBattleManager.instance.RequestReward(reward.modelId);
                            };
                            UIManager.Instance.ShowUI("ui_xxdzz_tips_panel", def.m_name, Helper.GetLanguage(50010071), def.m_reward, action);
                        });
                    }
                    else
                    {
                        rewardItems[i].UpdateUIKHLG(goodsDef.m_id, goodsNum.ToString(), null);
                    }

                    var imgPerceive = rewardItems[i].transform.Find("ImageLingqu").gameObject;
                    imgPerceive.SetActive(reward != null && reward.status == 2);
                    var redPot = rewardItems[i].transform.Find("Red").gameObject;
                    redPot.SetActive(reward != null && reward.status == 1);
                }
            }
            // Redraws the exchange entries and counts as part of every full refresh.
            UpdateItems();
        }

        private void FixedUpdate()
        {
            // An end time of 0 clears the countdown text.
            if (XiuXianBigBattleManager.instance.getEndTime() != 0)
            {
                long serverTime = TimeHelper.GetServerUnixTime();
                // The end time is in milliseconds and the server time in seconds; for example, an
                // end of 1,000,000,000 ms against a server time of 999,400 s leaves 600 s.
                // Convert.ToInt32 throws OverflowException if the difference is outside the int
                // range.
                long dis = XiuXianBigBattleManager.instance.getEndTime() / 1000 - serverTime;
                int dis_total = Convert.ToInt32(dis);
                TimeHelper.SecondToDay(this.textTime, dis_total);
            }
            else
            {
                textTime.text = string.Empty;
            }
        }
    }
}
