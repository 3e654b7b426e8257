/*
 * Holds one inventory item built from an ItemAttribute or an Equipment message, copying its ids,
 * bind flag and equipment attribute lists, and looking up its goods definition from
 * GoodsDefManager by model id. Only the ItemAttribute path sets number, splitNum and
 * itemAttribute, and it computes a sort weight when a definition is found. The AddAttr methods
 * replace the attribute lists with freshly built entries copied from the inputs.
 * GetItemByEquipment leaves number, splitNum, itemAttribute and weight at their defaults.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using Util.SingleInstance;

namespace Game
{
    [System.Serializable]
    public class Item
    {
        public GoodsDef m_defInfo;
        public long ID;
        public long playerId;
        public int configID;
        public int number;
        public bool bind;
        public int fight;
        public int refineLevel;
        public int intensifyLevel;
        /// <summary>
        /// Sort key packed into one long by CalcWeight; it stays 0 when no goods definition is
        /// found.
        /// </summary>
        public long weight;                                 /** 物品权重 */
        public ItemAttribute itemAttribute;                // 道具的额外属性
        /// <summary>
        /// Set to the same count as number when loaded from a message.
        /// </summary>
        public int splitNum; // 分包数量
        public List<BaseAttr> baseAttr = new List<BaseAttr>();
        /// <summary>
        /// Each NotSave list is filled from the matching NotSave field of EquipmentAttr, alongside
        /// its saved counterpart.
        /// </summary>
        public List<BaseAttr> baseAttrNotSave = new List<BaseAttr>();
        public List<AdditiveAttr> addiAttr = new List<AdditiveAttr>();
        public List<AdditiveAttr> addiAttrNotSave = new List<AdditiveAttr>();
        public List<NirvanaAttr> nirvanaAttr = new List<NirvanaAttr>();
        public List<NirvanaAttr> nirvanaAttrNotSave = new List<NirvanaAttr>();

        //五行属性
        public FiveElementAttr fiveAttr = new FiveElementAttr();

        //宝石
        public List<int> jewelItemModelId = new List<int>();

        public Item()
        {

        }

        public Item(ItemAttribute attr)
        {
            SetInfoByMessage(attr);
        }

        /// <summary>
        /// Packs fields into decimal bands: type at 10^17 (10^16 for chests), inverted quality at
        /// 10^15, inverted use level at 10^13, equip subtype at 10^12, inverted id at 10^4 and bind
        /// at 10^3. Example: non-chest, non-equip type 2, quality 4, use level 50, id 1000, unbound
        /// gives 2e17 + 2e15 + 950e13 + 9999000e4 = 211500099990000000.
        /// </summary>
        private void CalcWeight()
        {
            weight = 0;

            // Chests put their type one power of ten lower than every other type.
            if (m_defInfo.m_type == (int)Item_MainType.Chest)
            {
                weight += m_defInfo.m_type * (long)Math.Pow(10, 16);
            }
            else
            {
                weight += m_defInfo.m_type * (long)Math.Pow(10, 17);
            }
            // Inverted terms make higher quality and use level give a smaller weight.
            weight += (6 - m_defInfo.m_quality) * (long)Math.Pow(10, 15);
            weight += (1000 - m_defInfo.m_uselevel) * (long)Math.Pow(10, 13);
            if (m_defInfo.m_type == (int)Item_MainType.Equip)
            {
                weight += m_defInfo.m_subType * (long)Math.Pow(10, 12);
            }
            // Smaller definition ids give a larger weight.
            weight += (10000000 - m_defInfo.m_id) * (long)Math.Pow(10, 4);
            if (bind)
            {
                weight += (long)Math.Pow(10, 3);
            }
        }

        public void SetInfoByMessage(ItemAttribute message)
        {
            ID = message.id;
            configID = message.modelId;
            playerId = message.playerId;
            m_defInfo = SingleInstance<GoodsDefManager>.instance.GetDataByID(configID);
            bind = message.bind;
            number = message.count;
            splitNum = message.count;
            itemAttribute = message;

            // Runs before the definition check, so the attribute lists are filled even when the
            // model id has no definition.
            setValueByEquipmentAttr(message.equipmentAttr);

            // A missing definition logs and returns before CalcWeight, because CalcWeight reads
            // m_defInfo fields.
            if (m_defInfo == null)
            {
                UnityEngine.Debug.LogFormat("没有配置ID为{0}的物品", configID);
                return;
            }
            CalcWeight();
        }

        /// <summary>
        /// A null equipmentAttr leaves every equipment field and list unchanged. Otherwise each
        /// list is cleared and refilled in place, so the same list objects are kept.
        /// </summary>
        public void setValueByEquipmentAttr(EquipmentAttr equipmentAttr)
        {
            if (equipmentAttr != null)
            {
                this.intensifyLevel = equipmentAttr.intensifyLevel;

                nirvanaAttr.Clear();
                nirvanaAttr.AddRange(equipmentAttr.nirvanaAttr);

                nirvanaAttrNotSave.Clear();
                nirvanaAttrNotSave.AddRange(equipmentAttr.nirvanaAttrNotSave);

                this.fight = equipmentAttr.fight;

                this.refineLevel = equipmentAttr.refineLevel;

                List<BaseAttr> baseattrTemp = equipmentAttr.baseAttr;
                baseAttr.Clear();
                baseAttr.AddRange(baseattrTemp);

                List<BaseAttr> baseattrNotSaveTemp = equipmentAttr.baseAttrNotSave;
                baseAttrNotSave.Clear();
                baseAttrNotSave.AddRange(baseattrNotSaveTemp);

                List<AdditiveAttr> addattrTemp = equipmentAttr.additiveAttr;
                addiAttr.Clear();
                addiAttr.AddRange(addattrTemp);

                List<AdditiveAttr> addattrNotSaveTemp = equipmentAttr.additiveAttrNotSave;
                addiAttrNotSave.Clear();
                addiAttrNotSave.AddRange(addattrNotSaveTemp);

                //装备的宝石
                jewelItemModelId.Clear();
                jewelItemModelId.AddRange(equipmentAttr.jewelItemModelId);
            }
        }

        /// <summary>
        /// Replaces all four attribute lists with new entries copied field by field. It also stores
        /// _five directly, so later changes made through _five show up on this item.
        /// </summary>
        public void AddAttr(List<BaseAttr> _base, List<BaseAttr> _baseNotSave, List<AdditiveAttr> _add, List<AdditiveAttr> _addMotSave, FiveElementAttr _five)
        {
            this.baseAttr.Clear();
            this.addiAttr.Clear();
            this.baseAttrNotSave.Clear();
            this.addiAttrNotSave.Clear();
            this.fiveAttr = null;
            for (int i = 0; i < _base.Count; i++)
            {
                BaseAttr info = new BaseAttr();
                info.type = _base[i].type;
                info.attrValue = _base[i].attrValue;
                this.baseAttr.Add(info);
            }
            for (int j = 0; j < _baseNotSave.Count; j++)
            {
                BaseAttr info = new BaseAttr();
                info.type = _baseNotSave[j].type;
                info.attrValue = _baseNotSave[j].attrValue;
                this.baseAttrNotSave.Add(info);
            }
            for (int k = 0; k < _add.Count; k++)
            {
                AdditiveAttr info = new AdditiveAttr();
                info.type = _add[k].type;
                info.attrValue = _add[k].attrValue;
                // Here the lock flag comes from the input, unlike in AddAddiSave.
                info.isLock = _add[k].isLock;
                info.attrMaxValue = _add[k].attrMaxValue;
                this.addiAttr.Add(info);
            }
            for (int n = 0; n < _addMotSave.Count; n++)
            {
                AdditiveAttr info = new AdditiveAttr();
                info.type = _addMotSave[n].type;
                info.attrValue = _addMotSave[n].attrValue;
                info.isLock = _addMotSave[n].isLock;
                info.attrMaxValue = _addMotSave[n].attrMaxValue;
                this.addiAttrNotSave.Add(info);
            }
            this.fiveAttr = _five;
        }

        /// <summary>
        /// Rebuilds only the saved base list; the other lists are untouched.
        /// </summary>
        public void AddAttrSave(List<BaseAttr> _baseAttr)
        {
            this.baseAttr.Clear();
            for (int i = 0; i < _baseAttr.Count; i++)
            {
                BaseAttr info = new BaseAttr();
                info.type = _baseAttr[i].type;
                info.attrValue = _baseAttr[i].attrValue;
                this.baseAttr.Add(info);
            }
        }

        public void AddAttrNotSave(List<BaseAttr> _baseAttrNot)
        {
            this.baseAttrNotSave.Clear();
            for (int i = 0; i < _baseAttrNot.Count; i++)
            {
                BaseAttr info = new BaseAttr();
                info.type = _baseAttrNot[i].type;
                info.attrValue = _baseAttrNot[i].attrValue;
                this.baseAttrNotSave.Add(info);
            }
        }

        /// <summary>
        /// Keeps each lock flag by position while replacing values. Example: old locks [1, 0] and
        /// three new entries give locks 1, 0 and the default for the third. Locks past the new
        /// count are dropped.
        /// </summary>
        public void AddAddiSave(List<AdditiveAttr> _addiAttr)
        {

            // Records the old lock flags by index before Clear erases them.
            Dictionary<int, int> tempIsLock = new Dictionary<int, int>();
            for (int i = 0; i < this.addiAttr.Count; i++)
            {
                tempIsLock.Add(i, this.addiAttr[i].isLock);
            }

            this.addiAttr.Clear();
            for (int i = 0; i < _addiAttr.Count; i++)
            {
                AdditiveAttr info = new AdditiveAttr();
                info.type = _addiAttr[i].type;
                info.attrValue = _addiAttr[i].attrValue;
                info.attrMaxValue = _addiAttr[i].attrMaxValue;
                if (tempIsLock.ContainsKey(i))
                {
                    info.isLock = tempIsLock[i];
                }
                this.addiAttr.Add(info);
            }
        }

        /// <summary>
        /// Unlike AddAddiSave, copies isLock from the input instead of keeping the old flags.
        /// </summary>
        public void AddAddiNotSave(List<AdditiveAttr> _addiAttrNot)
        {
            this.addiAttrNotSave.Clear();
            for (int i = 0; i < _addiAttrNot.Count; i++)
            {
                AdditiveAttr info = new AdditiveAttr();
                info.type = _addiAttrNot[i].type;
                info.attrValue = _addiAttrNot[i].attrValue;
                info.isLock = _addiAttrNot[i].isLock;
                info.attrMaxValue = _addiAttrNot[i].attrMaxValue;
                this.addiAttrNotSave.Add(info);
            }
        }

        /// <summary>
        /// Builds an item without running SetInfoByMessage, so weight is never calculated and
        /// m_defInfo may be null without any log.
        /// </summary>
        public static Item GetItemByEquipment(Equipment equip)
        {
            Item item = new Item();
            item.ID = equip.itemId;
            item.playerId = equip.playerId;
            item.configID = equip.modelId;
            item.m_defInfo = SingleInstance<GoodsDefManager>.Instance.GetDataByID(equip.modelId);
            item.bind = equip.bind;
            item.setValueByEquipmentAttr(equip.equipmentAttr);
            return item;
        }
    }


}
