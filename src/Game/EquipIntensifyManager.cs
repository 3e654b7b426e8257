/*
 * Keeps the server's intensify (enhancement) info for each equipment slot and answers level
 * queries from it, using the level carried on the item where it applies. Request methods send
 * upgrade, one-key upgrade, lucky and inherit messages, and change no local state. Slot info is
 * updated only when the server replies. The responses for clear, recast and lock find the target
 * item in the bag by id, or else in the equipped slot given by the definition's subtype, and then
 * change that item's attribute lists. Init must run before any receive or query, because it
 * creates the dictionary.
 */
using Util;
using System.Collections.Generic;
using ProtoMessage;
using Util.Network;
using UnityEngine;
using Util.Pool;

namespace Game
{
    class EquipIntensifyManager : BaseManager<EquipIntensifyManager>
    {
        /// <summary>
        /// 强化信息
        /// </summary>
        Dictionary<int, IntensifyInfo> dicIntensify;

        public override void Init()
        {
            dicIntensify = new Dictionary<int, IntensifyInfo>();
        }

        /// <summary>
        /// 接收强化信息
        /// </summary>
        public void ReceiveIntensifyInfo(List<IntensifyInfo> intensifyInfos)
        {
            // Insert or overwrite for each slot: a later entry for the same slot replaces an
            // earlier one, and slots missing from the list keep their old info.
            foreach (IntensifyInfo intensify in intensifyInfos)
            {
                int key = (int)intensify.equipPosType;
                if (dicIntensify.ContainsKey(key))
                {
                    dicIntensify[key] = intensify;
                }
                else
                {
                    dicIntensify.Add(key, intensify);
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes a caller makes alter this
        /// manager's state.
        /// </summary>
        public Dictionary<int, IntensifyInfo> GetDicIntensifyInfo()
        {
            return dicIntensify;
        }

        /// <summary>
        /// 获取对应部位的强化等级
        /// </summary>
        public int GetIntensifyLevel(int equipPosType)
        {
            // Slots with no received info report level 0.
            if (dicIntensify.ContainsKey(equipPosType))
            {
                return dicIntensify[equipPosType].intensifyLevel;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Level bands are up to 20, 21 to 40, 41 to 60, and above 60; a level of 45 falls in the
        /// third band. Zero and negative levels fall in the first band.
        /// </summary>
        public static Color GetIntensifyLevelColor(int level)
        {
            if(level <= 20)
            {
                return new Color32(19, 161, 43, 255);
            }
            else if(level<=40)
            {
                return new Color32(17, 122, 252, 255);
            }
            else if(level <= 60)
            {
                return new Color32(129, 66, 217, 255);
            }
            else
            {
                return new Color32(229, 128, 21, 255);
            }
        }
        /// <summary>
        /// 获取对应部位的强化等级
        /// </summary>
        public int GetIntensifyLevel(Item item)
        {
            // Null items report level 0.
            if(item == null)
            {
                return 0;
            }
            int equipPosType = item.m_defInfo.m_subType;
            int mainLevel = 0;
            // Items of the main character use the slot table. Another player's bound item uses the
            // level stored on the item, so an intensifyLevel of 12 returns 12 whatever the table
            // says. An unbound item falls back to the local slot table.
            if (item.playerId == MainCharacterBase.Instance.mInfo.ID)
            {
                mainLevel = GetIntensifyLevel(equipPosType);
            }
            else
            {
                if (item.bind)
                {
                    mainLevel = item.intensifyLevel;
                }
                else
                {
                    mainLevel = GetIntensifyLevel(equipPosType);
 
                }
            }
            return mainLevel;
        }

        /// <summary>
        /// 请求强化升级
        /// </summary>
        /// <param name="equipType"></param>
        public void RequestIntensifyUp(bool isAmulet,int equipType)
        {
            // is_talisman is sent as 1 when isAmulet is true and 2 otherwise, and equipType is
            // cast to EquipPart without a range check.
            IntensifyUpRequest request = new IntensifyUpRequest()
            {
                is_talisman = isAmulet ? 1 : 2,
                equipPosType =(EquipPart) equipType
            };
            TCPConnection.Instance.Send(MID.IntensifyUpReq, request);
        }
        public void RequestIntensifyUpOnekey(bool isAmulet, int equipType)
        {
            IntensifyOnekeyUpRequest request = new IntensifyOnekeyUpRequest()
            {
                is_talisman = isAmulet ? 1 : 2,
                equipPosType = (EquipPart)equipType
            };
            TCPConnection.Instance.Send(MID.IntensifyOnekeyUpReq, request);
        }
        /// <summary>
        /// 接收强化升级返回
        /// </summary>
        public void ReceiveIntensifyUpResponse(IntensifyUpResponse response)
        {
            // Stores the returned slot info with the same insert-or-overwrite rule as
            // ReceiveIntensifyInfo.
            IntensifyInfo intensifyInfo = response.intensifyInfo;
            int key = (int)intensifyInfo.equipPosType;
            if (dicIntensify.ContainsKey(key))
            {
                dicIntensify[key] = intensifyInfo;
            }
            else
            {
                dicIntensify.Add((int)intensifyInfo.equipPosType, intensifyInfo);
            }
        }
        /// <summary>
        /// 接收清洗返回
        /// </summary>
        public void ReceiveClear(EquipmentClearResponse response)
        {
            // Looks in the bag first; if the item is not there, it falls back to the equipped item
            // in the slot named by the model definition's m_subType.
            Item item = BaseManager<ItemBagPack>.instance.FindItem(response.itemId);
            if (item == null)
            {
                GoodsDef def = GoodsDefManager.Instance.GetDataByID(response.modelId);
                item = BaseManager<EquipSlotManager>.instance.GetEquip(def.m_subType);
            }
            if (item != null)
            {
                // Adds the unsaved base attributes from the response to the item.
                item.AddAttrNotSave(response.baseAttrNotSave);
            }
        }
        public void ReceiveClearSave(EquipmentClearSaveResponse response)
        {
            Item item = BaseManager<ItemBagPack>.instance.FindItem(response.itemId);
            if (item == null)
            {
                GoodsDef def = GoodsDefManager.Instance.GetDataByID(response.modelId);
                item = BaseManager<EquipSlotManager>.instance.GetEquip(def.m_subType);
            }
            if (item != null) 
            {
                // Only the ids in the response are used: the item's own unsaved base attributes
                // become saved and are then cleared.
                item.AddAttrSave(item.baseAttrNotSave);
                item.baseAttrNotSave.Clear();
            }
        }
        public void ReceiveRecast(EquipmentRecastResponse response)
        {
            Item item = BaseManager<ItemBagPack>.instance.FindItem(response.itemId);
            if (item == null)
            {
                GoodsDef def = GoodsDefManager.Instance.GetDataByID(response.modelId);
                item = BaseManager<EquipSlotManager>.instance.GetEquip(def.m_subType);
            }
            if (item != null)
            {
                // Adds the unsaved additive attributes from the response to the item.
                item.AddAddiNotSave(response.additiveAttrNotSave);
            }
        }
        public void ReceiveRecastSave(EquipmentRecastSaveResponse response)
        {
            Item item = BaseManager<ItemBagPack>.instance.FindItem(response.itemId);
            if (item == null)
            {
                GoodsDef def = GoodsDefManager.Instance.GetDataByID(response.modelId);
                item = BaseManager<EquipSlotManager>.instance.GetEquip(def.m_subType);
            }
            if (item != null)
            {
                // The item's pending additive attributes are committed and then cleared, just as
                // base attributes are in ReceiveClearSave.
                item.AddAddiSave(item.addiAttrNotSave);
                item.addiAttrNotSave.Clear();
            }
        }
        public void ReceiveRecastLock(EquipmentRecastLockResponse response)
        {
            Item item = BaseManager<ItemBagPack>.instance.FindItem(response.itemId);
            if (item == null)
            {
                GoodsDef def = GoodsDefManager.Instance.GetDataByID(response.modelId);
                item = BaseManager<EquipSlotManager>.instance.GetEquip(def.m_subType);
            }
            if (item != null)
            {
                // Sets the lock flag of the additive attribute at attrIndex to the response's type
                // value.
                item.addiAttr[response.attrIndex].isLock = response.type;
            }
        }

        public void RequestIntensifyLucky()
        {
            IntensifyLuckyRequest request = new IntensifyLuckyRequest();
            TCPConnection.Instance.Send(MID.IntensifyLuckyReq, request);
        }

        public void RequestIntensifyInherit(long _mainItemId,int _mainEquipPosType,long _inheritItemId,int _inheritEquipPosType)
        {
            IntensifyInheritRequest request = new IntensifyInheritRequest() 
            {
                mainItemId = _mainItemId,
                mainEquipPosType =(EquipPart) _mainEquipPosType,
                inheritItemId = _inheritItemId,
                inheritEquipPosType =(EquipPart) _inheritEquipPosType
            };
            TCPConnection.Instance.Send(MID.IntensifyInheritReq, request);
        }

        public void ReceiveIntensifyInheritResponse(IntensifyInheritResponse response)
        {
            // Both equipment records are rebuilt as items and put in place, the main item first.
            ReplaceItem(response.mainEquipPosType, response.mainEquipment);
           ReplaceItem(response.inheritEquipPosType, response.inheritEquipment);
        }

        private Item ReplaceItem(EquipPart equipPosType,Equipment equipment)
        {
            Item item = Item.GetItemByEquipment(equipment);
            // A part value of EquipPart.Length sends the rebuilt item to the bag, replacing the
            // entry with the equipment's itemId. Any other part updates the equipped slot.
            if(equipPosType== ProtoMessage.EquipPart.Length)
            {
                BaseManager<ItemBagPack>.Instance.ReplaceItem(equipment.itemId, item);
            }
            else
            {
                BaseManager<EquipSlotManager>.Instance.UpdateEquipment(item);
            }
            return item;
        }

        /// <summary>
        /// 检测是否可以继承
        /// </summary>
        public static bool CheckInherit(Item itemMain,Item itemInherit)
        {
            bool result = false;
            result = true;
            return result;
        }
        public override void Dispose()
        {

        }

        public override void Free()
        {
        }
    }
}
