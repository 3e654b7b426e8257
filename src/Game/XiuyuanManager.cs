/*
 * Keeps the client's copy of this feature's pack items, holes grouped by element type, one level
 * record per element type, and the player's melt state. Req methods build protobuf requests and
 * send them over the TCP connection singleton, and the matching server data comes back through the
 * Resp methods, which update these tables. Init must run before any Resp or query method, because
 * it creates the three dictionaries. The Check…RedData methods combine these tables with
 * definition lookups and push red-point lists to RedPointsDataManager, but only when the feature
 * is open for the main character's level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class XiuyuanManager : BaseManager<XiuyuanManager>
    {
        /// <summary>
        /// Keyed by item id; being sorted, every query over Values walks items in ascending id
        /// order.
        /// </summary>
        private SortedDictionary<long, LingYuan> dicPack;

        /// <summary>
        /// RespHoleUpdate keeps one hole per position within a type's list, but RespHoleList
        /// appends without checking positions.
        /// </summary>
        private Dictionary<Elements_Type, List<LingYuanHole>> dicHoles;

        /// <summary>
        /// Keyed by the element type found in each level's definition, not by a field of the level
        /// record.
        /// </summary>
        private Dictionary<Elements_Type, LingYuanLevel> dicLevel;

        /// <summary>
        /// Null until the first RespMeltYuanUpdate; GetMeltYuanExp and GetYuanMeltDef fall back
        /// when it is null.
        /// </summary>
        private LingYuanMelt meltYuanMy;

        /// <summary>
        /// The red-point checks add an extra "ButtonUp" entry only for this type, so they must run
        /// again after it changes.
        /// </summary>
        public int selectElementsType = 1;

        public XiuyuanManager()
        {
        }

        public void ReqBoxList()
        {
            XiuYuanBoxListRequest request = new XiuYuanBoxListRequest();
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanBoxListReq, request);
        }

        public void ReqPick()
        {
            XiuYuanPickRequest request = new XiuYuanPickRequest();
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanPickReq, request);
        }

        /// <summary>
        /// The int element type is cast to Elements_Type unchecked; the same holds for the other
        /// Req methods taking one.
        /// </summary>
        public void ReqInjection(long id, int pos, int elementsType)
        {
            XiuYuanInjectionRequest request = new XiuYuanInjectionRequest();
            request.id = id;
            request.pos = pos;
            request.type = (Elements_Type) elementsType;
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanInjectionReq, request);
        }

        public void ReqInjectionOneKey(int elementsType)
        {
            XiuYuanInjectionOneKeyRequest request = new XiuYuanInjectionOneKeyRequest();
            request.type = (Elements_Type) elementsType;
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanInjectionOneKeyReq, request);
        }

        public void ReqPackList()
        {
            XiuYuanPackListRequest request = new XiuYuanPackListRequest();
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanPackListReq, request);
        }

        /// <summary>
        /// Replaces the whole pack; if an id repeats in the input, its later entry wins.
        /// </summary>
        public void RespPackList(List<LingYuan> lingYuans)
        {
            dicPack.Clear();
            for (int i = 0; i < lingYuans.Count; i++)
            {
                if (dicPack.ContainsKey(lingYuans[i].id))
                {
                    dicPack[lingYuans[i].id] = lingYuans[i];
                }
                else
                {
                    dicPack.Add(lingYuans[i].id, lingYuans[i]);
                }
            }
        }

        /// <summary>
        /// Computes gained amounts per model for a tip display, so it must run before
        /// RespPackListAdd applies the same response: it diffs the new counts against the pack as
        /// it stands. For example, with id 7 (model 500) holding 3, a response with id 7 at 5 and a
        /// new id 9 of model 500 at 2 yields one entry for model 500 with count 2 + 2 = 4. Ids not
        /// yet in the pack count in full.
        /// </summary>
        public List<ItemAttribute> RespPackListTipsItem(XiuYuanPackAddResponse response)
        {
            Dictionary<int, ItemAttribute> dicItemAttribute = new Dictionary<int, ItemAttribute>();
            for (int i = 0; i < response.lingYuan.Count; i++)
            {
                ItemAttribute itemAttribute = new ItemAttribute();
                itemAttribute.bind = false;
                itemAttribute.id = response.lingYuan[i].modelId;
                itemAttribute.modelId = response.lingYuan[i].modelId;
                if (dicPack.ContainsKey(response.lingYuan[i].id))
                {
                    itemAttribute.count = response.lingYuan[i].num - dicPack[response.lingYuan[i].id].num;
                }
                else
                {
                    itemAttribute.count = response.lingYuan[i].num;
                }

                // The first attribute seen for a model is stored and later ones are summed into
                // it; `id` is set to the model id, not the item id.
                if (dicItemAttribute.ContainsKey(itemAttribute.modelId))
                {
                    int count = dicItemAttribute[itemAttribute.modelId].count;
                    count += itemAttribute.count;
                    dicItemAttribute[itemAttribute.modelId].count = count;
                }
                else
                {
                    dicItemAttribute.Add(itemAttribute.modelId, itemAttribute);
                }
            }

            // Count changes are diffed the same way, using `amount` as the new total, and merged
            // into the same per-model entries.
            for (int i = 0; i < response.countChangeList.Count; i++)
            {
                ItemAttribute itemAttribute = new ItemAttribute();
                itemAttribute.bind = false;
                itemAttribute.id = response.countChangeList[i].modelId;
                itemAttribute.modelId = response.countChangeList[i].modelId;
                if (dicPack.ContainsKey(response.countChangeList[i].id))
                {
                    itemAttribute.count = response.countChangeList[i].amount - dicPack[response.countChangeList[i].id].num;
                }
                else
                {
                    itemAttribute.count = response.countChangeList[i].amount;
                }

                if (dicItemAttribute.ContainsKey(itemAttribute.modelId))
                {
                    int count = dicItemAttribute[itemAttribute.modelId].count;
                    count += itemAttribute.count;
                    dicItemAttribute[itemAttribute.modelId].count = count;
                }
                else
                {
                    dicItemAttribute.Add(itemAttribute.modelId, itemAttribute);
                }
            }

            return dicItemAttribute.Values.ToList();
        }

        /// <summary>
        /// Whole records in lingYuan replace stored ones. Count changes only overwrite `num` on the
        /// stored object, keeping its other fields.
        /// </summary>
        public void RespPackListAdd(XiuYuanPackAddResponse response)
        {
            for (int i = 0; i < response.lingYuan.Count; i++)
            {
                if (dicPack.ContainsKey(response.lingYuan[i].id))
                {
                    dicPack[response.lingYuan[i].id] = response.lingYuan[i];
                }
                else
                {
                    dicPack.Add(response.lingYuan[i].id, response.lingYuan[i]);
                }
            }

            for (int i = 0; i < response.countChangeList.Count; i++)
            {
                if (dicPack.ContainsKey(response.countChangeList[i].id))
                {
                    dicPack[response.countChangeList[i].id].num = response.countChangeList[i].amount;
                }
                else
                {
                    // An unknown id in a count change is not dropped; it becomes a minimal record
                    // with just id, num and modelId, and the gap is logged.
                    LingYuan lingYuan = new LingYuan();
                    lingYuan.id = response.countChangeList[i].id;
                    lingYuan.num = response.countChangeList[i].amount;
                    lingYuan.modelId = response.countChangeList[i].modelId;
                    dicPack.Add(response.countChangeList[i].id, lingYuan);
                    Debug.Log("XiuYuanPackAddResponse 没有id为" + response.countChangeList[i].id + "的物品,无法修改数量为" + response.countChangeList[i].amount);
                }
            }
        }

        /// <summary>
        /// Count updates run before removals, so an id listed in both ends up removed. Unknown ids
        /// in count changes are only logged, and unknown ids to remove are ignored.
        /// </summary>
        public void RespPackListRemove(XiuYuanPackRemoveResponse response)
        {
            for (int i = 0; i < response.countChangeList.Count; i++)
            {
                if (dicPack.ContainsKey(response.countChangeList[i].id))
                {
                    dicPack[response.countChangeList[i].id].num = response.countChangeList[i].amount;
                }
                else
                {
                    Debug.Log("XiuYuanPackRemoveResponse 没有id为" + response.countChangeList[i].id + "的物品,无法修改数量为" + response.countChangeList[i].amount);
                }
            }

            for (int i = 0; i < response.id.Count; i++)
            {
                if (dicPack.ContainsKey(response.id[i]))
                {
                    dicPack.Remove(response.id[i]);
                }
            }
        }

        /// <summary>
        /// An empty list still sends a request, with no ids.
        /// </summary>
        public void ReqResolve(List<long> ids)
        {
            XiuYuanResolveRequest request = new XiuYuanResolveRequest();
            request.id.AddRange(ids);
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanResolveReq, request);
        }

        public void ReqHoleList()
        {
            XiuYuanHoleListRequest request = new XiuYuanHoleListRequest();
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanHoleListReq, request);
        }

        public void ReqLevelUp(int elementsType)
        {
            XiuYuanMeltYuanRequest request = new XiuYuanMeltYuanRequest();
            request.type = (Elements_Type) elementsType;
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanLevelUpReq, request);
        }

        /// <summary>
        /// Rebuilds all groups from the input in its order; element types missing from the input
        /// disappear.
        /// </summary>
        public void RespHoleList(List<LingYuanHole> lingYuanHoles)
        {
            dicHoles.Clear();
            for (int i = 0; i < lingYuanHoles.Count; i++)
            {
                if (dicHoles.ContainsKey(lingYuanHoles[i].type))
                {
                    dicHoles[lingYuanHoles[i].type].Add(lingYuanHoles[i]);
                }
                else
                {
                    List<LingYuanHole> tempList = new List<LingYuanHole>();
                    tempList.Add(lingYuanHoles[i]);
                    dicHoles.Add(lingYuanHoles[i].type, tempList);
                }
            }
        }

        /// <summary>
        /// Replaces the hole at the same type and position; otherwise it appends it, creating the
        /// type's list when needed.
        /// </summary>
        public void RespHoleUpdate(LingYuanHole lingYuanHole)
        {
            if (dicHoles.ContainsKey(lingYuanHole.type))
            {
                List<LingYuanHole> tempList = dicHoles[lingYuanHole.type];
                bool hasPut = false;
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].pos == lingYuanHole.pos)
                    {
                        tempList[i] = lingYuanHole;
                        hasPut = true;
                        break;
                    }
                }

                if (!hasPut)
                {
                    tempList.Add(lingYuanHole);
                }
            }
            else
            {
                List<LingYuanHole> tempList = new List<LingYuanHole>();
                tempList.Add(lingYuanHole);
                dicHoles.Add(lingYuanHole.type, tempList);
            }
        }

        /// <summary>
        /// Applied in order, so a later entry for the same type and position overwrites an earlier
        /// one.
        /// </summary>
        public void RespHoleUpdate(List<LingYuanHole> lingYuanHoles)
        {
            for (int i = 0; i < lingYuanHoles.Count; i++)
            {
                RespHoleUpdate(lingYuanHoles[i]);
            }
        }

        public void ReqMeltYuan(int elementsType)
        {
            XiuYuanMeltYuanRequest request = new XiuYuanMeltYuanRequest();
            request.type = (Elements_Type) elementsType;
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanMeltYuanReq, request);
        }

        public void ReqMeltYuanView(long playerId)
        {
            XiuYuanViewRequest request = new XiuYuanViewRequest();
            request.playerId = playerId;
            SingleInstance<Util.Network.TCPConnection>.Instance.Send(MID.XiuYuanViewReq, request);
        }

        /// <summary>
        /// Stores the given object as is; later changes to it show through the getters.
        /// </summary>
        public void RespMeltYuanUpdate(LingYuanMelt lingYuanMelt)
        {
            meltYuanMy = lingYuanMelt;
        }

        /// <summary>
        /// Merges and does not clear, so element types absent from the input keep their previous
        /// level records.
        /// </summary>
        public void RespLevelUpList(List<LingYuanLevel> lingYuanLevels)
        {
            for (int i = 0; i < lingYuanLevels.Count; i++)
            {
                RespLevelUpdate(lingYuanLevels[i]);
            }
        }

        /// <summary>
        /// The element type comes from the Yuan_levelDef found by the record's modelId, so this
        /// needs that definition to exist.
        /// </summary>
        public void RespLevelUpdate(LingYuanLevel lingYuanLevel)
        {
            Yuan_levelDef levelDef = SingleInstance<Yuan_levelDefManager>.Instance.GetDataByID(lingYuanLevel.modelId);
            Elements_Type elementsType = (Elements_Type) levelDef.m_element_type;

            if (dicLevel.ContainsKey(elementsType))
            {
                dicLevel[elementsType] = lingYuanLevel;
            }
            else
            {
                dicLevel.Add(elementsType, lingYuanLevel);
            }
        }

        /// <summary>
        /// Zeroes exp on every hole of the level's element type, in place, so lists already
        /// returned by GetHoleList see it. The level record itself is not stored.
        /// </summary>
        public void RespResetHole(LingYuanLevel lingYuanLevel)
        {
            Yuan_levelDef levelDef = SingleInstance<Yuan_levelDefManager>.Instance.GetDataByID(lingYuanLevel.modelId);
            Elements_Type elementsType = (Elements_Type) levelDef.m_element_type;

            if (dicHoles.ContainsKey(elementsType))
            {
                foreach (var hole in dicHoles[elementsType])
                {
                    hole.exp = 0;
                }
            }
        }

        /// <summary>
        /// A missing type gets a fresh record that is not stored.
        /// </summary>
        public LingYuanLevel GetLevelByElementType(int elementsType)
        {
            Elements_Type _elementsType = (Elements_Type) elementsType;
            if (dicLevel.ContainsKey(_elementsType))
            {
                return dicLevel[_elementsType];
            }
            else
            {
                LingYuanLevel lingYuanLevel = new LingYuanLevel();
                // For example, element type 3 gives modelId 300001.
                lingYuanLevel.modelId = elementsType * 100000 + 1;
                return lingYuanLevel;
            }
        }

        /// <summary>
        /// Returns 0 until the melt state is known.
        /// </summary>
        public int GetMeltYuanExp()
        {
            int exp = 0;
            if (meltYuanMy != null)
            {
                exp = meltYuanMy.exp;
            }

            return exp;
        }

        /// <summary>
        /// Without a melt state it uses the definition with id 100.
        /// </summary>
        public Yuan_meltDef GetYuanMeltDef()
        {
            Yuan_meltDef yuan_meltDef;

            if (meltYuanMy == null)
            {
                yuan_meltDef = Util.SingleInstance.SingleInstance<Yuan_meltDefManager>.Instance.GetDataByID(100);
            }
            else
            {
                yuan_meltDef = Util.SingleInstance.SingleInstance<Yuan_meltDefManager>.Instance.GetDataByID(meltYuanMy.modelId);
            }

            return yuan_meltDef;
        }

        /// <summary>
        /// Sums `num` over every pack entry sharing the model id, since several items can share one
        /// model; returns 0 when none match.
        /// </summary>
        public int GetNumByModelId(int modelId)
        {
            int num = 0;
            foreach (var item in dicPack.Values)
            {
                if (item.modelId == modelId)
                {
                    num += item.num;
                }
            }

            return num;
        }

        /// <summary>
        /// Keeps type-1 items of the given element, plus every type-2 item whatever its element.
        /// </summary>
        public List<LingYuan> GetPackListByElementType(int elementsType)
        {
            List<LingYuan> listLingYuan = new List<LingYuan>();
            foreach (var item in dicPack.Values)
            {
                YuanDef yuanDef = SingleInstance<YuanDefManager>.Instance.GetDataByID(item.modelId);
                if ( (yuanDef.m_type == 1 && yuanDef.m_element_type == elementsType) || yuanDef.m_type == 2)
                {
                    listLingYuan.Add(item);
                }
            }

            return listLingYuan;
        }

        /// <summary>
        /// Only type-1 items matching both element and hole type; isCanInject passes hole positions
        /// 1–6 as hole_type.
        /// </summary>
        public List<LingYuan> GetPackListByElementType(int elementsType, int hole_type)
        {
            List<LingYuan> listLingYuan = new List<LingYuan>();
            foreach (var item in dicPack.Values)
            {
                YuanDef yuanDef = SingleInstance<YuanDefManager>.Instance.GetDataByID(item.modelId);
                if ( (yuanDef.m_type == 1 && yuanDef.m_element_type == elementsType && yuanDef.m_hole_type == hole_type))
                {
                    listLingYuan.Add(item);
                }
            }

            return listLingYuan;
        }

        /// <summary>
        /// Keeps items whose quality is at least `quality`, with no m_type filter.
        /// </summary>
        public List<LingYuan> GetPackListByQuality(int elementsType, int quality)
        {
            List<LingYuan> listLingYuan = new List<LingYuan>();
            foreach (var item in dicPack.Values)
            {
                YuanDef yuanDef = SingleInstance<YuanDefManager>.Instance.GetDataByID(item.modelId);
                if (yuanDef.m_element_type == elementsType && yuanDef.m_quality >= quality)
                {
                    listLingYuan.Add(item);
                }
            }

            return listLingYuan;
        }

        /// <summary>
        /// Returns the stored list itself, so callers see later updates. A missing type gets a new
        /// empty list that is not stored.
        /// </summary>
        public List<LingYuanHole> GetHoleList(int elementsType)
        {
            Elements_Type _elementsType = (Elements_Type) elementsType;
            if (dicHoles.ContainsKey(_elementsType))
            {
                return dicHoles[_elementsType];
            }

            return new List<LingYuanHole>();
        }

        /// <summary>
        /// Returns the first hole at that position, or null when the type or the position is
        /// absent.
        /// </summary>
        public LingYuanHole GetHoleByPosition(int elementsType, int position)
        {
            Elements_Type _elementsType = (Elements_Type) elementsType;

            LingYuanHole lingYuanHole = null;
            if (dicHoles.ContainsKey(_elementsType))
            {
                List<LingYuanHole> tempList = dicHoles[_elementsType];
                foreach (var item in tempList)
                {
                    if (item.pos == position)
                    {
                        lingYuanHole = item;
                        break;
                    }
                }
            }

            return lingYuanHole;
        }

        /// <summary>
        /// Scans positions 1–6 and returns true at the first position that can take an injection
        /// and has matching pack items. A position qualifies when it has no hole record, or when
        /// its level has a next id and the hole's exp is below m_exp_up. For example, exp 40
        /// against m_exp_up 100 gives 0.4, which qualifies.
        /// </summary>
        public bool isCanInject(int elementsType)
        {
            for (int i = 0; i < 6; i++)
            {
                LingYuanHole lingYuanHole = GetHoleByPosition(elementsType, i + 1);
                if (lingYuanHole == null)
                {
                    List<LingYuan> lingyuans = BaseManager<XiuyuanManager>.Instance.GetPackListByElementType(elementsType, i + 1);
                    if (lingyuans.Count > 0)
                    {
                        return true;
                    }

                    continue;
                }

                LingYuanLevel lingYuanLevel = GetLevelByElementType((int) lingYuanHole.type);
                Yuan_levelDef levelDef = SingleInstance<Yuan_levelDefManager>.Instance.GetDataByID(lingYuanLevel.modelId);
                if (levelDef.m_next_id != 0)
                {
                    // If m_exp_up is 0, the float division gives infinity or NaN; neither is below
                    // 1, so the position is skipped.
                    float percent = lingYuanHole.exp * 1.0f / levelDef.m_exp_up;
                    if (percent < 1)
                    {
                        List<LingYuan> lingyuans = BaseManager<XiuyuanManager>.Instance.GetPackListByElementType(elementsType, i + 1);
                        if (lingyuans.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True only when all six positions have holes, the level has a next id, and every hole's
        /// exp has reached m_exp_up. A missing hole, a level without a next id, or any short hole
        /// gives false. The level is looked up by element type, so it is the same for all six
        /// positions.
        /// </summary>
        public bool isCanLevelUp(int elementsType)
        {
            bool isFaill = true;

            for (int i = 0; i < 6; i++)
            {
                LingYuanHole lingYuanHole = GetHoleByPosition(elementsType, i + 1);
                LingYuanLevel lingYuanLevel;
                Yuan_levelDef levelDef;

                if (lingYuanHole == null)
                {
                    isFaill = false;
                    break;
                }

                lingYuanLevel = GetLevelByElementType((int) lingYuanHole.type);

                levelDef = SingleInstance<Yuan_levelDefManager>.Instance.GetDataByID(lingYuanLevel.modelId);

                if (levelDef.m_next_id == 0)
                {
                    isFaill = false;
                    break;
                }
                else
                {
                    float percent = lingYuanHole.exp * 1.0f / levelDef.m_exp_up;
                    if (percent < 1)
                    {
                        isFaill = false;
                        break;
                    }
                }
            }


            return isFaill;
        }

        /// <summary>
        /// True only when each element type 1–5 has a level strictly above the current melt
        /// definition's m_start. Types without a level record use the fallback modelId from
        /// GetLevelByElementType. For example, with m_start 10, levels 12, 15, 11, 11, 10 give
        /// false because of the last one.
        /// </summary>
        public bool isCanMeltYuan()
        {
            bool isFaill = true;

            for (int i = 1; i <= 5; i++)
            {
                LingYuanLevel lingYuanLevel = BaseManager<XiuyuanManager>.Instance.GetLevelByElementType(i);
                Yuan_levelDef levelDef = SingleInstance<Yuan_levelDefManager>.Instance.GetDataByID(lingYuanLevel.modelId);
                if (levelDef.m_level <= GetYuanMeltDef().m_start)
                {
                    isFaill = false;
                    break;
                }
            }

            return isFaill;
        }

        /// <summary>
        /// Calling this again discards all stored data.
        /// </summary>
        public override void Init()
        {
            dicPack = new SortedDictionary<long, LingYuan>();
            dicHoles = new Dictionary<Elements_Type, List<LingYuanHole>>();
            dicLevel = new Dictionary<Elements_Type, LingYuanLevel>();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        /// <summary>
        /// Leaves earlier red data untouched when the feature is not open. Otherwise it always
        /// calls AddData, with an empty list when the currency is below the threshold.
        /// </summary>
        public void CheckGetRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.Xiuyuan, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }

            List<RedPointsDataManager.Red> listRed = new List<RedPointsDataManager.Red>();

            // The threshold is the first comma-separated field of global definition 135's value.
            string[] tempStrings = SingleInstance<GlobalDefManager>.Instance.GetDataByID(135).m_value.Split(new char[] {','});

            int delAnima = 1000;
            int.TryParse(tempStrings[0], out delAnima);

            long anima = BaseManager<CurrencyManager>.GetInstance().GetCurrencyByType(Currency_Type.AnimaValue);
            if (anima >= delAnima)
            {
                listRed.Add(new RedPointsDataManager.Red(RedType.XiuYuan_Get, "0"));
            }

            Util.BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Repair_ExtractAnima, listRed);
        }

        /// <summary>
        /// For each element type 1–5 that can level up, adds an entry keyed "ElementsType_i", plus
        /// a "ButtonUp" entry when that type is the selected one.
        /// </summary>
        public void CheckUpRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.Xiuyuan, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }

            List<RedPointsDataManager.Red> listRed = new List<RedPointsDataManager.Red>();

            for (int i = 1; i <= 5; i++)
            {
                if (isCanLevelUp(i))
                {
                    listRed.Add(new RedPointsDataManager.Red(RedType.XiuYuan_Up, "ElementsType_" + i));

                    if (selectElementsType == i)
                    {
                        listRed.Add(new RedPointsDataManager.Red(RedType.XiuYuan_Up, "ButtonUp"));
                    }
                }
            }

            Util.BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Repair_UpSteps, listRed);
        }

        /// <summary>
        /// A melt red point needs all four conditions: enough fragments of the melt definition's
        /// fragment model, an affordable cost, every element level above m_start, and a next melt
        /// definition.
        /// </summary>
        public void CheckMeltRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.Xiuyuan, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }

            List<RedPointsDataManager.Red> listRed = new List<RedPointsDataManager.Red>();

            Yuan_meltDef def = BaseManager<XiuyuanManager>.Instance.GetYuanMeltDef();

            int num = BaseManager<XiuyuanManager>.Instance.GetNumByModelId(def.m_flagment_id);
            if (num >= def.m_flagment)
            {
                if (GameDefine.CheckCost(def.m_costCurrency))
                {
                    if (isCanMeltYuan())
                    {
                        if (def.m_nextId != 0)
                        {
                            listRed.Add(new RedPointsDataManager.Red(RedType.XiuYuan_Melt, "0"));
                        }
                    }
                }
            }

            Util.BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Repair_SolubleYuan, listRed);
        }

        /// <summary>
        /// Same pattern as CheckUpRedData, but driven by isCanInject and reported under the inject
        /// track point.
        /// </summary>
        public void CheckInjectRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.Xiuyuan, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }

            List<RedPointsDataManager.Red> listRed = new List<RedPointsDataManager.Red>();

            for (int i = 1; i <= 5; i++)
            {
                if (isCanInject(i))
                {
                    listRed.Add(new RedPointsDataManager.Red(RedType.XiuYuan_Inject, "ElementsType_" + i));

                    if (selectElementsType == i)
                    {
                        listRed.Add(new RedPointsDataManager.Red(RedType.XiuYuan_Inject, "ButtonUp"));
                    }
                }
            }

            Util.BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.Repair_Inject, listRed);
        }
    }
}
