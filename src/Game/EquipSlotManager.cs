/*
 * Keeps the local player's equipped items in a dictionary keyed by slot number. It also sends
 * equip, unequip, wash, recast, refine and polish requests over the shared TCP connection. Server
 * data enters through ReceiveAllMyEquipment, the UpdateEquipment overloads and the Receive
 * methods, which change either the slot map or Item objects found in it or in ItemBagPack. The
 * request methods only send, and Equip and UnEquip also play a sound. Config helpers turn
 * comma-separated table strings into number lists or display lines, and the red-point checks read
 * slots and bag, test costs with GameDefine.CheckCost and hand one list per feature to
 * RedPointsDataManager.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using Util.DebugTools;
using Util.Network;
using System.Linq;
using ProtoMessage;
using UI;

namespace Game
{
    /// <summary>
    /// Free and Dispose do the same thing: they only empty the slot map. After either call GetEquip
    /// returns null for every slot until ReceiveAllMyEquipment or an equip reply fills it again.
    /// </summary>
    class EquipSlotManager : BaseManager<EquipSlotManager>
    {
        /// <summary>
        /// The key is the integer value of the server's equipPosType when writing. In lookups the
        /// key is an item's m_defInfo.m_subType, so the code treats the two as the same numbering.
        /// Unequipped or destroyed slots are removed from the map, not set to null.
        /// </summary>
        Dictionary<int, Item> dicEquipSlot = new Dictionary<int, Item>(); //装备插槽

        public EquipSlotManager()
        {
            FreeType = ManagerFreeType.NeedFreeOnResetGame;
        }

        public override void Dispose()
        {
            dicEquipSlot.Clear();
        }
            

        public override void Free()
        {
            dicEquipSlot.Clear();
        }

        public override void Init()
        {

        }
        // 得到当前自己所有装备操作slot
        public Dictionary<int, Item> GetEquips()
        {
           // Builds a new dictionary by inserting entries in ascending key order, so slots {5,0,2}
           // are added as 0,2,5. Adding or removing keys in the copy leaves the manager's map
           // untouched, but the Item objects are the same instances, so changing them does change
           // the equipped items.
           return dicEquipSlot.OrderBy(p => p.Key).ToDictionary(p => p.Key, o => o.Value);
        }

        // 通过装备操作slot得到装备
        public Item GetEquip(int _slot)
        {
            // Returns null for an empty slot instead of throwing. The callers in this class treat
            // that null as "nothing equipped".
            if (dicEquipSlot.ContainsKey(_slot))
                return dicEquipSlot[_slot];
            else
                return null;
        }

        /// <summary>
        /// 收到服务器消息展示装备
        /// </summary>

        public void ReceiveAllMyEquipment(List<Equipment> _equipments)
        {
            // Upserts each pushed equipment into its slot. Slots not mentioned in the list keep
            // their previous item, so this call merges into the map rather than replacing it. An
            // empty list changes nothing.
            for (int i = 0; i < _equipments.Count; ++i)
            {
                Equipment equipment = _equipments[i];
                Item item = Item.GetItemByEquipment(equipment);
                if (dicEquipSlot.ContainsKey((int)equipment.equipPosType))
                    dicEquipSlot[(int)equipment.equipPosType] = item;
                else
                    dicEquipSlot.Add((int)equipment.equipPosType, item);
            }
        }

        /// <summary>
        /// Handles the server's reply to an equip change, with Status selecting the action. For
        /// statuses 1 and 2 the item is looked up in the bag by EquipID, so it must still be in
        /// ItemBagPack when the reply arrives. If it is not, the reply is logged and dropped
        /// without raising the UI event.
        /// </summary>
        public void UpdateEquipment(EquipmentChangeResponse _msg)
        {
            switch (_msg.Status)
            {
                // Equip: overwrites any earlier occupant of the slot, copies the bind flag from
                // the reply onto the bag item, raises the slot UI update event, then always shows
                // the inherit tips for the item.
                case 1://穿戴物品
                    Item item = ItemBagPack.Instance.FindItem(_msg.EquipID);
                    if (item == null)
                    {
                        Debug.Log("要装备的物品不在背包里！");
                        return;
                    }
                    item.bind = _msg.isBind;
                    if (dicEquipSlot.ContainsKey((int)_msg.EquipPosType))
                        dicEquipSlot[(int)_msg.EquipPosType] = item;
                    else
                        dicEquipSlot.Add((int)_msg.EquipPosType, item);
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.EquipSlotUI_UpdateEquip);
                    UIEquipInheritTipsPanel.ShowEquipInheritTips(item);
                    break;
                // Replace: the same slot update and event as status 1. The inherit tips are shown
                // only when the reply's fromTips is 1, and Equip sends its fromTips argument in
                // the request.
                case 2://替换物品
                    Item replaceItem = ItemBagPack.Instance.FindItem(_msg.EquipID);
                    if (replaceItem == null)
                    {
                        Debug.Log("要装备的物品不在背包里！");
                        return;
                    }
                    replaceItem.bind = _msg.isBind;
                    if (dicEquipSlot.ContainsKey((int)_msg.EquipPosType))
                        dicEquipSlot[(int)_msg.EquipPosType] = replaceItem;
                    else
                        dicEquipSlot.Add((int)_msg.EquipPosType, replaceItem);
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.EquipSlotUI_UpdateEquip);
                    if (_msg.fromTips == 1)
                        UIEquipInheritTipsPanel.ShowEquipInheritTips(replaceItem);
					break;
                // Unequip and destroy share one path: the slot entry is removed. The update event
                // is raised even when the slot was already empty.
                case 3://脱下装备
                case 4://摧毁装备
                    if (dicEquipSlot.ContainsKey((int)_msg.EquipPosType))
                        dicEquipSlot.Remove((int)_msg.EquipPosType);
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.EquipSlotUI_UpdateEquip);
                    break;
                // Any other status leaves the map unchanged and raises no event.
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies attribute changes only to slots that currently hold an item. Entries in the
        /// message for empty slots are dropped, so this has effect only after the slot map has been
        /// filled.
        /// </summary>
        public void UpdateEquipmentAttr(EquipmentAttrChangeResponse msg)
        {
            foreach(Equipment equip in msg.equipment)
            {
                if (dicEquipSlot.ContainsKey((int)equip.equipPosType))
                {
                    dicEquipSlot[(int)equip.equipPosType].setValueByEquipmentAttr(equip.equipmentAttr);
                }
            }
        }

        /// <summary>
        /// Swaps in the given item at the slot numbered by its subtype, but only if that slot is
        /// already occupied. It never creates a new slot entry.
        /// </summary>
        public void UpdateEquipment(Item equip)
        {
            if(dicEquipSlot.ContainsKey(equip.m_defInfo.m_subType))
            {
                 dicEquipSlot[equip.m_defInfo.m_subType] = equip;
            }
        }

        /// <summary>
        /// 装备物品
        /// </summary>
        public void Equip(long itemId, int fromTips)
        {
            // type 1 marks an equip request. UnEquip sends the same request class and message id
            // with type 2.
            EquipmentChangeRequest request = new EquipmentChangeRequest();
            request.EquipID = itemId;
            request.type = 1;
            request.fromTips = fromTips;
            // The sound plays as soon as the request is sent, before the server confirms anything.
            SingleInstance<TCPConnection>.Instance.Send(207001, request);
            //播放装备声效
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.穿戴装备);
        }
        /// <summary>
        /// 脱下装备
        /// </summary>
        public void UnEquip(int _slot)
        {
            // Precondition: _slot must hold an item, because GetEquip returns null for an empty
            // slot and the item's ID is read directly.
            Item equip = GetEquip(_slot);
            EquipmentChangeRequest request = new EquipmentChangeRequest();
            request.EquipID = equip.ID;
            request.type = 2;
            SingleInstance<TCPConnection>.Instance.Send(207001, request);

            //播放脱下声效
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.脱下装备);
        }

        #region 洗练
        /// <summary>
        /// Wash and its save are two separate messages keyed only by item id. Neither changes local
        /// state, so any result must come from later server messages.
        /// </summary>
        public void ReqEquipWash(long id)
        {
            EquipmentClearRequest request = new EquipmentClearRequest();
            request.itemId = id;
            SingleInstance<TCPConnection>.instance.Send(207007, request);
        }

        public void ReqEquipWashSave(long id)
        {
            EquipmentClearSaveRequest request = new EquipmentClearSaveRequest();
            request.itemId = id;
            SingleInstance<TCPConnection>.instance.Send(207008, request);
        }


        #endregion

        #region 重铸
        /// <summary>
        /// Recast, its lock and its save follow the same pattern: they only send, and update
        /// nothing locally.
        /// </summary>
        public void ReqEquipRecast(long id)
        {
            EquipmentRecastRequest request = new EquipmentRecastRequest();
            request.itemId = id;
            SingleInstance<TCPConnection>.instance.Send(207009, request);
        }

        /// <summary>
        /// type, itemId and attrIndex are copied into the request unchanged.
        /// </summary>
        public void ReqEquipRecastLock(int type, long itemId, int attrIndex)
        {
            EquipmentRecastLockRequest request = new EquipmentRecastLockRequest();
            request.type = type;
            request.itemId = itemId;
            request.attrIndex = attrIndex;
            SingleInstance<TCPConnection>.instance.Send(207012, request);
        }

        public void ReqEquipRecastSave(long id)
        {
            EquipmentRecastSaveRequest request = new EquipmentRecastSaveRequest();
            request.itemId = id;
            SingleInstance<TCPConnection>.instance.Send(207010, request);
        }

        #endregion

        #region 数据转换
        /// <summary>
        /// Parses a comma-separated config string of exactly three integers, so "1001,5,200" gives
        /// [1001,5,200]. Any other part count returns an empty list, while a non-numeric part makes
        /// int.Parse throw.
        /// </summary>
        public List<int> GetCostItem(string str)
        {
            List<int> valueList = new List<int>();
            string[] itemVaule = str.Split(',');
            if (itemVaule.Length == 3)
            {
                valueList.Add(int.Parse(itemVaule[0]));
                valueList.Add(int.Parse(itemVaule[1]));
                valueList.Add(int.Parse(itemVaule[2]));
            }
            return valueList;
        }

        /// <summary>
        /// Two-integer variant: "3,7" gives [3,7], while "3,7,9" or "3" gives an empty list.
        /// </summary>
        public List<int> GetCostItem2(string str)
        {
            List<int> valueList = new List<int>();
            string[] itemVaule = str.Split(',');
            if (itemVaule.Length == 2)
            {
                valueList.Add(int.Parse(itemVaule[0]));
                valueList.Add(int.Parse(itemVaule[1]));
            }
            return valueList;
        }

        /// <summary>
        /// 得到当期洗练属性区间
        /// </summary>
        public List<int> GetBaseAttrValue(int id, BaseAttr baseAttr)
        {
            // Reads the config column for the attribute type and returns its two comma-separated
            // numbers: "120,180" gives [120,180]. Parts that fail TryParse are skipped, so the
            // list can hold 0 to 2 values. An attribute type with no case leaves attrStr empty;
            // Split then gives one element and reading index 1 throws. That exception, like one
            // from the config lookup, is caught, logged with the id, and the values parsed so far
            // are returned.
            string attrStr = string.Empty;
            List<int> valueList = new List<int>();
            try
            {
                switch (baseAttr.type)
                {
                    case AttributeType.HP:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_hp;
                        break;
                    case AttributeType.PHY_ATTACK:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_phy_attack;
                        break;
                    case AttributeType.MAGIC_ATTACK:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_magic_attack;
                        break;
                    case AttributeType.PHY_DEFENCE:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_phy_defence;
                        break;
                    case AttributeType.MAGIC_DEFENCE:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_magic_defence;
                        break;
                    case AttributeType.HIT:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_hit;
                        break;
                    case AttributeType.DODGE:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_dodge;
                        break;
                    case AttributeType.CRIT:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_crit;
                        break;
                    case AttributeType.RESIST:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_resist;
                        break;
                    case AttributeType.HURT_ADD:
                        attrStr = Equip_base_attributeDefManager.instance.GetDataByID(id).m_hurt_add;
                        break;
                }
                string[] valueStr = attrStr.Split(',');
                int value1;
                if (int.TryParse(valueStr[0], out value1))
                    valueList.Add(value1);
                int value2;
                if (int.TryParse(valueStr[1], out value2))
                    valueList.Add(value2);
                return valueList;
            }
            catch
            {
                DebugHelper.LogError("洗练配置有误：" + id, DebugTypeEnum.Base);
            }
            return valueList;
        }

        /// <summary>
        /// Adds one display line "name：min～max" only when the column is non-empty. The name comes
        /// from the language table at 10010000 plus the enum's integer value. A non-empty value
        /// without a comma throws at tempArr[1], and nothing here catches it.
        /// </summary>
        void AddBaseAttrValueByType(string defValue, AttributeType type, List<string> outList)
        {
            if (!string.IsNullOrEmpty(defValue))
            {
                string[] tempArr = defValue.Split(',');
                outList.Add(string.Format("{0}：{1}～{2}", Helper.GetLanguage(10010000 + (int)type), tempArr[0], tempArr[1]));
            }
        }

        /// <summary>
        /// Produces display lines in a fixed attribute order and skips empty columns, so the list
        /// holds between 0 and 10 lines, one per filled column.
        /// </summary>
        public List<string> GetBaseAttrValue(Equip_base_attributeDef baseAttributeDef)
        {
            List<string> valueList = new List<string>();
            AddBaseAttrValueByType(baseAttributeDef.m_hp, AttributeType.HP, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_phy_attack, AttributeType.PHY_ATTACK, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_magic_attack, AttributeType.MAGIC_ATTACK, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_phy_defence, AttributeType.PHY_DEFENCE, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_magic_defence, AttributeType.MAGIC_DEFENCE, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_hit, AttributeType.HIT, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_dodge, AttributeType.DODGE, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_crit, AttributeType.CRIT, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_resist, AttributeType.RESIST, valueList);
            AddBaseAttrValueByType(baseAttributeDef.m_hurt_add, AttributeType.HURT_ADD, valueList);

            return valueList;
        }

        /// <summary>
        /// 得到重铸属性区间
        /// </summary>
        public List<int> GetAddAttrValue(int id, AdditiveAttr addAttr)
        {
            return new List<int>();
        }

        #endregion
        #region 比较装备
        //是否已经装备
        public bool CheckHaveEquiped(Item item)
        {
            // Scans slots 0 to 9 by reference, so an item in a higher-numbered slot is never
            // found. A different Item instance with the same ID also counts as not equipped.
            for (int i = 0; i < 10; i++)
            {
                Item tempItem = BaseManager<EquipSlotManager>.Instance.GetEquip(i);
                if (tempItem != null && tempItem == item)
                    return true;
            }
            return false;
        }
        //比较新获得的装备与已经装备的装备
        public bool CheckEquipedFight(Item item)
        {
            // True only when the item is not already equipped, the slot named by its subtype is
            // occupied, and its fight value from ItemBagPack.CalculateFightByItem is strictly
            // lower than the equipped item's. For example, new 900 against equipped 1000 gives
            // true, and equal values give false.
            if (!CheckHaveEquiped(item))
            {
                Item eitem = BaseManager<EquipSlotManager>.Instance.GetEquip(item.m_defInfo.m_subType);
                if (eitem != null)
                {
                    if (item.m_defInfo.m_subType == eitem.m_defInfo.m_subType)
                    {
                        if (ItemBagPack.CalculateFightByItem(item) < ItemBagPack.CalculateFightByItem(eitem))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
            }
            return false;
        }
        #endregion
        #region 装备强化
        #region 装备精炼
        /// <summary>
        /// The three arguments are copied into the request unchanged and nothing local is updated.
        /// </summary>
        public void RequestEquipRefine(long _itemId, int _isDense, long _denseItemId)
        {
            EquipmentRefineRequest request = new EquipmentRefineRequest()
            {
                itemId = _itemId,
                isDense = _isDense,
                denseItemId = _denseItemId
            };

            SingleInstance<TCPConnection>.Instance.Send(MID.EquipmentRefineReq, request);
        }

        public void ReceiveEquipRefine(EquipmentRefineResponse response)
        {
            // The response's modelId gives the slot number. If that slot holds the item with the
            // response's itemId, its refine level is set there. Otherwise the bag items for that
            // slot are searched, and only the first one with a matching ID is updated. If nothing
            // matches, nothing changes.
            GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(response.modelId);
            Item item = GetEquip(def.m_subType);
            if(item!=null && item.ID == response.itemId)
            {
                item.refineLevel = response.refineLevel;
            }
        	else
        	{
            
		      List<Item> mListItem = ItemBagPack.Instance.FindItemBySlot(Bag_Type.Bag,def.m_subType);
				foreach(Item eitem in mListItem)
				{
						  if(eitem.ID == response.itemId)
						  	{
								eitem.refineLevel = response.refineLevel;
								break;
						  	}
				}
        	}
        }
        #endregion

        #region 装备打造(润灵)
        /// <summary>
        /// Polish and its save only send. The matching local updates are done by ReceivePolish and
        /// ReceivePolishSave.
        /// </summary>
        public void RequestEquipPolish(long itemId)
        {
            EquipmentNirvanaRequest request = new EquipmentNirvanaRequest()
            {
                itemId = itemId
            };
            SingleInstance<TCPConnection>.Instance.Send(MID.EquipmentNirvanaReq, request);
        }

        public void RequestEquipPolishSave(long itemId)
        {
            EquipmentNirvanaSaveRequest request = new EquipmentNirvanaSaveRequest()
            {
                itemId = itemId
            };
            SingleInstance<TCPConnection>.Instance.Send(MID.EquipmentNirvanaSaveReq, request);
        }

        public void ReceivePolish(EquipmentNirvanaResponse response)
        {
            // Looks in the bag first, then falls back to the slot given by the model's subtype.
            // The unsaved attribute list is replaced as a whole, so a second polish result
            // overwrites the first unsaved one. If the item is found in neither place, the
            // response is ignored.
            Item equipItem = ItemBagPack.instance.FindItem(response.itemId);
            if (equipItem == null)
            {
                GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(response.modelId);
                equipItem = EquipSlotManager.instance.GetEquip(def.m_subType);
            }
            if (equipItem != null)
            {
                equipItem.nirvanaAttrNotSave.Clear();
                equipItem.nirvanaAttrNotSave.AddRange(response.nirvanaAttr);
            }
        }

        public void ReceivePolishSave(EquipmentNirvanaSaveResponse response)
        {
            // Commits by copying the locally held unsaved list into nirvanaAttr and clearing it;
            // it reads no attributes from the response. ReceivePolish must therefore have stored
            // them first, otherwise the saved list ends up empty.
            Item equipItem = ItemBagPack.instance.FindItem(response.itemId);
            if (equipItem == null)
            {
                GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(response.modelId);
                equipItem = EquipSlotManager.instance.GetEquip(def.m_subType);
            }
            if (equipItem != null)
            {
                equipItem.nirvanaAttr.Clear();
                equipItem.nirvanaAttr.AddRange(equipItem.nirvanaAttrNotSave);
                equipItem.nirvanaAttrNotSave.Clear();
            }
        }

        /// <summary>
        /// 得到打造装备对应花费配置def
        /// </summary>
        /// <returns></returns>
        public Equip_nirvana_costDef GetEquipNirvanaCostDef(Item selectItem)
        {
            // Returns the first cost row whose level range contains the item's use level, with
            // both bounds inclusive: use level 45 matches a row with floor 40 and up 49. If no row
            // matches, or selectItem is null, it falls back to row id 1. When ranges overlap, the
            // row met first in the data's Values enumeration wins.
            Equip_nirvana_costDef def = null;
            if (selectItem != null)
            {
                int equipLevel = selectItem.m_defInfo.m_uselevel;
                foreach (var item in SingleInstance<Equip_nirvana_costDefManager>.Instance.data.Values)
                {
                    if (equipLevel >= item.m_equip_level_floor && equipLevel <= item.m_equip_level_up)
                    {
                        def = item;
                        break;
                    }
                }
            }
            if (def == null)
            {
                def = Equip_nirvana_costDefManager.Instance.GetDataByID(1);
            }
            return def;
        }
        #endregion
        #region 小红点

        #region
        /// <summary>
        /// Returns early when the QIANGHUA function is closed at the player's level, and in that
        /// case hands nothing to RedPointsDataManager. Otherwise it adds one red point per
        /// intensify entry whose def has a non-zero m_next_id and whose stone and gold costs both
        /// pass CheckCost. Each red point is keyed by equip position.
        /// </summary>
        public void CheckIntensifyRedData()
        {
            bool isOpen = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.QIANGHUA,Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level,false);
            if(!isOpen)
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            var dicIntensifyInfo = EquipIntensifyManager.Instance.GetDicIntensifyInfo();
            foreach (var item in dicIntensifyInfo.Values)
            {
                IntensifyDef intensifyDef = Util.EquipIntensifyUtils.Instance.GetIntensifyDef(item.intensifyLevel);
                if (intensifyDef.m_next_id == 0)
                    continue;
                if (!GameDefine.CheckCost(intensifyDef.m_stone))
                {
                    continue;
                }
                if (!GameDefine.CheckCost(intensifyDef.m_gold))
                {
                    continue;
                }

                list.Add(new RedPointsDataManager.Red(RedType.Equip_Intensify, "Equip_Intensify_Item_" + (int)item.equipPosType));
            }
            RedPointsDataManager.Instance.AddData(ProtoMessage.TrackPointType.C_Equip_Intensify, list);
        }
        /// <summary>
        /// Same gate-then-collect shape as the intensify check, but it loops over equipped items.
        /// Costs come from the item's base attribute row, and the key uses the item ID instead of
        /// the slot.
        /// </summary>
        public void CheckWashRedData()
        {
            bool isOpen = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.XILIAN, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);
            if (!isOpen)
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            var dicEquip = EquipSlotManager.Instance.GetEquips();
            foreach (var item in dicEquip.Values)
            {
                if (item == null)
                    continue;
                Equip_base_attributeDef equip_base_attributeDef = Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(item.configID);
                if (!GameDefine.CheckCost(equip_base_attributeDef.m_clear_stuff))
                {
                    continue;
                }
                if (!GameDefine.CheckCost(equip_base_attributeDef.m_clear_currency))
                {
                    continue;
                }
                list.Add(new RedPointsDataManager.Red(RedType.Equip_Wash, "Equip_Wash_Item_" + item.ID));
            }
            RedPointsDataManager.Instance.AddData(ProtoMessage.TrackPointType.C_Equip_Wash, list);
        }
        /// <summary>
        /// Both costs come from global rows 21 and 24 and do not depend on the item. As a result,
        /// every equipped item gets the same outcome: either all get a red point or none does. The
        /// material cost joins fields 1 and 2 of the first ';' segment of row 21 with a comma.
        /// </summary>
        public void CheckRecastRedData()
        {
            bool isOpen = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.CHONGZHU, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);
            if (!isOpen)
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            var dicEquip = EquipSlotManager.Instance.GetEquips();
            foreach (var item in dicEquip.Values)
            {
                if (item == null)
                    continue;
                string[] strs = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(21).m_value.Split(';')[0].Split(',');
                

                string costStr = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(24).m_value;
               if (!GameDefine.CheckCost(strs[1] + "," + strs[2]))
                 {
                        continue;
                  }
                 if (!GameDefine.CheckCost(costStr))
               {
                   continue;
                 }
                list.Add(new RedPointsDataManager.Red(RedType.Equip_Recast, "Equip_Recast_Item_" + item.ID));
            }
            RedPointsDataManager.Instance.AddData(ProtoMessage.TrackPointType.C_Equip_Recast, list);
        }
        public void CheckRefineRedData()
        {
        }
        public void CheckPolishRedData()
        {
            // Skips subtypes listed in UIEquipPolishPanel.FilterPart. Remaining items need use
            // level at least limitEquipUseLevel and quality at least limitQuality. Their cost row
            // comes from GetEquipNirvanaCostDef, so an out-of-range level is checked against row
            // 1.
            bool isOpen = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.DiaoZhuo, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false);
            if (!isOpen)
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            var dicEquip = EquipSlotManager.Instance.GetEquips();
            int limitEquipUseLevel = 60;
            int limitQuality = 0;
            foreach (var item in dicEquip.Values)
            {
                if (UIEquipPolishPanel.FilterPart.Contains(item.m_defInfo.m_subType))
                {
                    continue;
                }
                if (item != null && item.m_defInfo.m_uselevel >= limitEquipUseLevel && item.m_defInfo.m_quality >= limitQuality)//是否是需要消耗的限制
                {
                    Equip_nirvana_costDef tempDef = EquipSlotManager.Instance.GetEquipNirvanaCostDef(item);
                    if (!GameDefine.CheckCost(tempDef.m_cost_currency))
                    {
                        continue;
                    }
                    if (!GameDefine.CheckCost(tempDef.m_cost_stuff))
                    {
                        continue;
                    }

                    list.Add(new RedPointsDataManager.Red(RedType.Equip_Polish, "Equip_Polish_Item_" + item.ID));
                }
            }
            RedPointsDataManager.Instance.AddData(ProtoMessage.TrackPointType.C_Equip_Polish, list);
        }

        /// <summary>
        /// Checks bag slots 0 to 9 and adds at most one red point per slot, keyed by the slot
        /// index. A point is added for the first equippable bag item whose subtype slot is empty,
        /// or whose FightUtils fight value is strictly higher than the equipped item's.
        /// </summary>
        public void CheckPlayerEquipRedData()
        {
            List<Item> equipInBag;
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
           int len = 10;
           for(int i=0;i<len;i++)
           {
                equipInBag = ItemBagPack.Instance.FindCanEquipBySlot(Bag_Type.Bag, i);
                foreach (var item in equipInBag)
                {
                    Item itemOn = EquipSlotManager.Instance.GetEquip(item.m_defInfo.m_subType);
                    if (itemOn == null || Util.FightUtils.Instance.GetFight(item) > Util.FightUtils.Instance.GetFight(itemOn))
                    {
                        list.Add(new RedPointsDataManager.Red(RedType.Player_Equip, "Equip_Pos_"+i));
                        break;
                    }
                }
           }
           // The list is passed even when empty, so a call that finds nothing still hands over an
           // empty set for C_Player_Equip.
           RedPointsDataManager.Instance.AddData(ProtoMessage.TrackPointType.C_Player_Equip, list);
        }

        #endregion
        #endregion
        #endregion
    }
}
