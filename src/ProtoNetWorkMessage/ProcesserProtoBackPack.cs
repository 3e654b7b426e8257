/*
 * Handles backpack server messages. Each class pairs one protobuf response type with a process()
 * override that reads the message held in m_ProtoObj. Several handlers pass it to the ItemBagPack
 * manager, which holds the bag's state, and then raise GameEventManager events that bag listeners
 * subscribe to. Wherever both happen, the manager call comes before BackPackUI_UpdateItem, so that
 * event follows the stored change. The add handler also plays at most one acquisition sound per
 * message, checking new goods first and count changes second. The remaining handlers only forward
 * the message as an event or show a tip.
 */
namespace ProtoNetWorkMessage
{
    using UnityEngine;
    using Util.Network.NetWorkMessage;
    using Util.SingleInstance;
    using ProtoMessage;
    using Util;
    using Game;
    using UIFrameWork;

    public class ProcesserBackPack_BackPackAddResponse : ProcesserBase<BackPackAddResponse, ProcesserBackPack_BackPackAddResponse>
    {
        public const int ID = 206102;

        public ProcesserBackPack_BackPackAddResponse() { }

        public override void process()
        {
            // NewBackPackItem is raised before AddBackPackItem runs, while UpdateItem and
            // Fashion_Put_Refresh are raised after it. Reordering these lines changes which bag
            // contents each event's listeners can read during dispatch.
            SingleInstance<GameEventManager>.Instance.OnEvent<BackPackAddResponse>(GameEventEnum.NewBackPackItem, this.m_ProtoObj);
            BaseManager<ItemBagPack>.Instance.AddBackPackItem(this.m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_UpdateItem);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Fashion_Put_Refresh);

            // Set once a sound plays, so the count-change pass below is skipped. This keeps the
            // message to a single one-shot even when both lists contain qualifying goods.
            bool soundPlayed = false;
            foreach (var i in m_ProtoObj.GoodList)
            {
                // New goods are resolved by modelId against the goods definition table. An id with
                // no definition returns null and is passed over, not treated as an error.
                GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(i.modelId);
                if (def != null)
                {
                    // Only these five main types trigger the sound. For example, a GoodList of an
                    // unknown id followed by a Material plays once and stops there; a list with
                    // none of these types falls through to the count-change pass.
                    if (def.m_type == (int)Item_MainType.Equip || def.m_type == (int)Item_MainType.Props || def.m_type == (int)Item_MainType.Material || def.m_type == (int)Item_MainType.Chest || def.m_type == (int)Item_MainType.TREASURE)
                    {
                        AudioHelper.PlaySFXOneShot(AudioOneShotEvent.修元获取);
                        soundPlayed = true;
                        break;
                    }
                }
            }

            if (!soundPlayed)
            {
                foreach (var i in m_ProtoObj.countChangeList)
                {
                    // Count changes are matched by GoodID against the main Bag_Type.Bag only.
                    // Goods not found there are skipped.
                    Item item = BaseManager<ItemBagPack>.instance.GetItemById(Bag_Type.Bag, i.GoodID);
                    if (item != null)
                    {
                        // The definition comes from the bag item's own m_defInfo instead of a
                        // fresh table lookup. The same five-type test and single-play break then
                        // apply.
                        GoodsDef def = item.m_defInfo;
                        if (def.m_type == (int)Item_MainType.Equip || def.m_type == (int)Item_MainType.Props || def.m_type == (int)Item_MainType.Material || def.m_type == (int)Item_MainType.Chest || def.m_type == (int)Item_MainType.TREASURE)
                        {
                            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.修元获取);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 物品数量改变协议
    /// </summary>
    public class ProcesserBackPack_BackPackAmountChangedResponse : ProcesserBase<BackPackAmountChangedResponse, ProcesserBackPack_BackPackAmountChangedResponse>
    {
        public const int ID = 206104;

        public ProcesserBackPack_BackPackAmountChangedResponse() { }

        public override void process()
        {
            // The manager applies the count changes before the refresh event, so the bag UI
            // redraws from the updated counts.
            BaseManager<ItemBagPack>.Instance.BackPackItemCountChange(this.m_ProtoObj);

            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_UpdateItem);
        }
    }

    /// <summary>
    /// 删除背包物品协议
    /// </summary>
    public class ProcesserBackPack_BackPackRemoveResponse : ProcesserBase<BackPackRemoveResponse, ProcesserBackPack_BackPackRemoveResponse>
    {
        public const int ID = 206103;

        public ProcesserBackPack_BackPackRemoveResponse() { }

        public override void process()
        {
            // Removal is applied first. Then a general refresh is raised, followed by
            // BackPack_Remove carrying the whole message, for listeners that need the removed
            // entries.
            BaseManager<ItemBagPack>.Instance.RemoveBackPackItem(this.m_ProtoObj);

            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_UpdateItem);
            SingleInstance<GameEventManager>.Instance.OnEvent<BackPackRemoveResponse>(GameEventEnum.BackPack_Remove, this.m_ProtoObj);
        }
    }

    /// <summary>
    /// 背包列表协议: the reply to RequestItemList; ItemBagPack.SetInfoByMessage refreshes the bag UI.
    /// </summary>
    public class ProcesserBackPack_BackPackListResponse : ProcesserBase<BackPackListResponse, ProcesserBackPack_BackPackListResponse>
    {
        public const int ID = 206101;

        public override void process()
        {
            // Unlike the add, change and remove handlers, no GameEventManager event is raised
            // here.
            BaseManager<ItemBagPack>.Instance.SetInfoByMessage(this.m_ProtoObj);
        }
    }

    /// <summary>
    /// 出售背包物品协议
    /// </summary>
    public class ProcesserBackPack_SellResponse : ProcesserBase<BackPackSellResponse, ProcesserBackPack_SellResponse>
    {
        public const int ID = 206106;

        public ProcesserBackPack_SellResponse() { }

        public override void process()
        {

        }
    }
    
    /// <summary>
    /// 请求解锁背包格子
    /// </summary>
    public class ProcesserBackPack_BackPackGridNumResponse : ProcesserBase<BackPackUnLockGridResponse, ProcesserBackPack_BackPackGridNumResponse>
    {
        public const int ID = 206110;

        public ProcesserBackPack_BackPackGridNumResponse() { }

        public override void process()
        {
            // The new grid level is stored per bag type before the events fire.
            // Backpack_Block_Unlock carries the bag type so listeners can tell which bag changed.
            BaseManager<ItemBagPack>.Instance.ReceiveGridLevel(this.m_ProtoObj.bagType, this.m_ProtoObj.level);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Backpack_Block_Unlock, this.m_ProtoObj.bagType);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_UpdateItem);
            // When isLogin is set, the floating tip is suppressed, so the unlock notice only
            // appears for unlocks outside the login push.
            if (!m_ProtoObj.isLogin)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(60001261));
            }
        }
    }

    /// <summary>
    /// 显示自己已经打开的物品
    /// </summary>
    public class ProcesserBackPack_BackPackViewItemResponse : ProcesserBase<BackPackViewItemResponse, ProcesserBackPack_BackPackViewItemResponse>
    {
        public const int ID = 206111;

        public ProcesserBackPack_BackPackViewItemResponse() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<BackPackViewItemResponse>(GameEventEnum.ItemLinkACK, this.m_ProtoObj);
        }
    }

    /// <summary>
    /// 品质出售物品
    /// </summary>
    public class ProcesserBackPack_BackPackQualitySellListResponse : ProcesserBase<BackPackQualitySellListResponse, ProcesserBackPack_BackPackQualitySellListResponse>
    {
        public const int ID = 206113;

        public ProcesserBackPack_BackPackQualitySellListResponse() { }


        public override void process()
        {
            // The sell list is stored in ItemBagPack first, then BackPackUI_QualitySell tells the
            // UI to read it.
            BaseManager<ItemBagPack>.Instance.ReceiveQualitySellList(this.m_ProtoObj.sellList);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BackPackUI_QualitySell);
        }
    }

    /// <summary>
    /// 设置出售品质返回
    /// </summary>
    public class ProcesserBackPack_QualitySellChangeResponse : ProcesserBase<BackPackQualitySellChangeResponse, ProcesserBackPack_QualitySellChangeResponse>
    {
        public const int ID = 206114;

        public ProcesserBackPack_QualitySellChangeResponse() { }

        public override void process()
        {

        }
    }

    public class ProcesserBackPack_BackPackQualitySellResponse : ProcesserBase<BackPackQualitySellResponse, ProcesserBackPack_BackPackQualitySellResponse>
    {
        public const int ID = 206112;

        public ProcesserBackPack_BackPackQualitySellResponse() { }

        public override void process()
        {
            // A status of exactly 1 shows one tip and opens the one-key sell panel. Any other
            // status value only shows the other tip and opens nothing.
            if (this.m_ProtoObj.status == 1)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips,Helper.GetLanguage(50010308));
                UIManager.Instance.ShowUI("ui_sell_onekey_panel");
            }
            else
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010309));
            }
        }
    }

    /// <summary>
    /// 物品数量变化
    /// </summary>
    public class ProcesserBackPack_BackPackNumChangeResponse : ProcesserBase<BackPackNumChangeResponse, ProcesserBackPack_BackPackNumChangeResponse>
    {
        public const int ID = 206015;

        public ProcesserBackPack_BackPackNumChangeResponse() { }

        public override void process()
        {
            // The whole message is forwarded on CountChange without touching ItemBagPack, unlike
            // the amount-changed handler above.
            SingleInstance<GameEventManager>.Instance.OnEvent<BackPackNumChangeResponse>(GameEventEnum.CountChange, this.m_ProtoObj);
        }
    }
}
