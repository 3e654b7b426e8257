/*
 * Keeps the jewel sockets of each equipment part as reported by the server, sends list, inlay and
 * upgrade requests over TCP, and answers UI questions from that state and the jewel config tables.
 * RecieveJewel replaces jewelListDic as a whole, and the check and index methods read it, so they
 * only give real answers once a list response has been handled. CheckStoneRedData combines bag
 * jewels, socket contents, level limits and upgrade experience into red-point entries and hands
 * them to RedPointsDataManager. curEqPart, set from outside, limits the compound and per-item red
 * points to the part currently in view.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using Util.Network;
using UI;
using Util;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// Parameters for RequestJewelInlay, which sends type (as an int), part, gridid and itemid.
    /// </summary>
    public class JewelInlayItem
    {
        public JewInlayType type;
        public int modelid;
        public EquipPart part;
        public int gridid;
        public Int64 itemid;
        public Boolean bind;
    }

    public class JewelLevelUpItem
    {
        public int modelid;
        public EquipPart part;
        public int gridid;
    }

    /// <summary>
    /// Three parallel lists with one entry per socket, in the order the server listed them, so
    /// index i in each list describes the same socket; a model id of 0 is treated as an empty
    /// socket.
    /// </summary>
    public class JewelInfoItem
    {
        public List<int> gridList = new List<int>();
        public List<int> modelidList = new List<int>();
        public List<Int64> itemList = new List<Int64>();
    }

    class JewelManager : BaseManager<JewelManager>
    {
        public int curJewelid;
        /// <summary>
        /// Compared with the part index in CheckStoneRedData to decide whether compound and
        /// per-item red points are added.
        /// </summary>
        public EquipPart curEqPart;
        // Key: Equip Part Type.
        public Dictionary<int, JewelInfoItem> jewelListDic = new Dictionary<int, JewelInfoItem>();

        //Public Method.
        public override void Init()
        {

        }

        public override void Free()
        {

        }

        public override void Dispose()
        {

        }

        #region Send Message
        public void RequestJewelList()
        {
            JewelListRequest msg = new JewelListRequest();
            TCPConnection.instance.Send(MID.JewelListReq, msg);
        }

        public void RequestJewelInlay(JewelInlayItem item)
        {
            JewelInLayRequest msg = new JewelInLayRequest();
            msg.type    = (int)item.type;
            msg.equipPosType = item.part;
            msg.gridId  = item.gridid;
            msg.itemId  = item.itemid;

            TCPConnection.instance.Send(MID.JewelInLayReq, msg);
        }
        #endregion 

        // Jewel Info.
        public int GetJewelLevelLimit(int pos, int index)
        {
            JewelDef jewelLimit = JewelDefManager.Instance.GetDataByID(pos);
            // m_level_limit holds one level per socket, comma-separated; for "10,30,50" and index
            // 1 this yields 30. An index past the last entry throws, and text that fails to parse
            // gives 0, which CheckIsLevelLimit treats as unlocked.
            string limitStr = jewelLimit.m_level_limit.Split(',')[index];
            Int32.TryParse(limitStr, out var retInt);

            return retInt;
        }

        public void RecieveJewel(JewelListResponse _msg)
        {
            Debug.Log("RecieveJewel " + _msg.jewelPos.Count);
            // Clearing first makes each response a full replacement; Add throws if one message
            // repeats an equipPosType.
            jewelListDic.Clear();
            foreach (JewelPos list in _msg.jewelPos)
            {
                JewelInfoItem item = new JewelInfoItem();
                foreach (JewelPosItem jItem in list.jewelPosItem)
                {
                    item.modelidList.Add(jItem.modelId);
                    item.gridList.Add(jItem.gridId);
                    item.itemList.Add(jItem.itemId);
                }
                jewelListDic.Add((int)list.equipPosType, item);
            }
        }


        public string GetAttributeNameByType(int attrType)
        {
            // Attribute names live at a fixed offset in the language table: type 5 looks up id
            // 10010005.
            int id = 10010000 + attrType;
            return Helper.GetLanguage(id);
        }

        //1/attr/3  属性/属性值/阶级
        public string[] GetAttributeByType(int id)
        {
            // Returns the raw comma-separated pieces; callers do any number parsing.
            string attr = SingleInstance<Jewel_upDefManager>.instance.GetDataByID(id).m_jewel_attr; 
            return attr.Split(',');
        }

        public string GetTotalAttribute(int type)
        {
            int total = 0;
            for (int i = 0; i < jewelListDic[type].modelidList.Count; i++)
            {
                GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(jewelListDic[type].modelidList[i]);
            }

            return total.ToString();
        }

        //Check Let MainCharacter Level upto Jewel Limit.
        public bool CheckIsLevelLimit(int level)
        {
            int roleLv = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;
            // Returns true when the character is still below the requirement, i.e. the socket is
            // locked: level 40 against 50 gives true, 50 against 50 gives false.
            if (roleLv >= level)
            {
                return false;
            }
            return true;
        }

        //Check CanActive.
        public Boolean CheckCanJewelInlay(int curEqPart)
        {
            // An empty dictionary means no list has arrived yet. Otherwise the part must be a key
            // and have at least three sockets, or the lookups below throw.
            if(BaseManager<JewelManager>.instance.jewelListDic.Count == 0)
            {
                return false;
            }
            List<int> modelidList = BaseManager<JewelManager>.instance.jewelListDic[curEqPart].modelidList;

            // Any empty socket among the first three means there is room to inlay.
            for (int i = 0; i < 3; i++)
            {
                if (modelidList[i] == 0)
                {
                    return true;
                }
            }

            return false;
        }

        // To check cur choosen.
        public int GetCurJewelInlayIndex(int type)
        {
            if(BaseManager<JewelManager>.instance.jewelListDic.Count == 0)
            {
                return 0;
            }
            List<int> modelidList = BaseManager<JewelManager>.instance.jewelListDic[type].modelidList;

            // Picks the first empty socket among the first two, else the third: [0,…] gives 0,
            // [5,0,…] gives 1, [5,7,…] gives 2.
            if (modelidList[0] == 0)
            {
                return 0;
            }
            else if (modelidList[0] > 0 && modelidList[1] == 0)
            {
                return 1;
            }
            else if (modelidList[1] > 0 && modelidList[1] > 0)
            {
                return 2;
            }
            return 0;
        }

        //Check Jewel Item's Position is right Jewel.
        public bool MatchJewInlayPos(int type, int id)
        {
            // m_pos lists allowed part numbers; matching is on whole entries, so part 3 matches
            // "3" but not "13".
            string posStr = Jewel_upDefManager.Instance.GetDataByID(id).m_pos;
            string[] posStrList = posStr.Split(',');
            return posStrList.Contains(type.ToString());
        }
        
        //Check is CurCareer.
        public bool IsFitCareer(int id)
        {
            //Check Career.
            string careerStr = Jewel_upDefManager.Instance.GetDataByID(id).m_jobs;
            // A job list of exactly "0" accepts every career.
            if (careerStr == "0")
            {
                return true;
            }
            string[] careerStrList = careerStr.Split(',');
            int curCareer = (int)MainCharacterBase.instance.mInfo.m_career;

            return careerStrList.Contains(curCareer.ToString());
        }

        public List<Item> GetJewelItemByType(int subtype)
        {
            // Fetches every jewel in the bag, then keeps only those whose sub type matches.
            List<Item> items = BaseManager<ItemBagPack>.instance.FindItemByType(Item_MainType.JEWEL);
            List<Item> rets = new List<Item>();

            foreach (Item item in items)
            {
                if (subtype == item.m_defInfo.m_subType)
                {
                    rets.Add(item);
                }
            }
            return rets;
        }

        #region 升级宝石
        public void RequestJewelUp(int equipPosType, int gridId, int modelId, List<GoodsIdNum> goodsIdNum, List<GoodsIdNum> goodsIdNumBuy)
        {
            JewelUpRequest msg      = new JewelUpRequest();
            msg.equipPosType        = (EquipPart)equipPosType;
            msg.gridId              = gridId;
            msg.modelId             = modelId;
            // List.AddRange throws on a null list, so both lists must be supplied even when empty.
            msg.goodsIdNum.AddRange(goodsIdNum);
            msg.goodsIdNumBuy.AddRange(goodsIdNumBuy);

            TCPConnection.instance.Send(MID.JewelUpReq, msg);
        }
        #endregion

        #region commonddata
        /// <summary>
        /// 获取宝石id数组 jewelidallList
        /// </summary>
        public List<int> GetJewelIds(Item item)
        {
            List<int> rets = new List<int>();
            if (item == null) return rets;
            int subType = item.m_defInfo.m_subType;
            // For the player's own item the sockets come from jewelListDic, keyed by the item's
            // sub type. For someone else's bound item they come from the item itself; an unbound
            // one falls back to jewelListDic. A null item or missing key gives an empty list.
            if (item.playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)//角色
            {
                if (jewelListDic.ContainsKey(subType))
                {
                    JewelInfoItem infoItem = jewelListDic[subType];
                    for (int i = 0; i < infoItem.modelidList.Count; ++i)
                    {
                        rets.Add(infoItem.modelidList[i]);
                    }
                }
            }
            else
            {
                if (item.bind)//绑定
                {
                    rets.AddRange(item.jewelItemModelId);
                }
                else
                {
                    if (jewelListDic.ContainsKey(subType))
                    {
                        JewelInfoItem infoItem = jewelListDic[subType];
                        for (int i = 0; i < infoItem.modelidList.Count; ++i)
                        {
                            rets.Add(infoItem.modelidList[i]);
                        }
                    }
                }
            }
            return rets;
        }
        #endregion   

        //Red   
        public void CheckStoneRedData()
        {
            // When the jewel function is not yet open for the current level, no red-point data is
            // sent at all.
            if (SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.BaoShi, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false) == false)
            {
                return;
            }
            List<RedPointsDataManager.Red> ret = new List<RedPointsDataManager.Red>();
            //match
            for (int i = 0; i < 10; i++)
            {
                List<Item> list = BaseManager<ItemBagPack>.instance.FindItemByType(Item_MainType.JEWEL);
                foreach (var item in list)
                {
                    // Jewels another career cannot use never produce red points.
                    if (!IsFitCareer(item.configID)) continue;
                    bool bo = MatchJewInlayPos(i, item.configID);
                    if (bo)
                    {
                        // Skipped when the received table lacks part i.
                        if (!jewelListDic.TryGetValue(i, out JewelInfoItem curInfo)) continue;
                        List<int> curModelid = curInfo.modelidList;
                        for (int j = 0; j < curModelid.Count; j++)
                        {
                            // Socket j's level requirement for part i; sockets the character
                            // cannot yet use are skipped.
                            int level = GetJewelLevelLimit(i, j);
                            bool levelLocked = CheckIsLevelLimit(level);
                            if (levelLocked) continue;
                            bool showRed = false;
                            int id = curModelid[j];//已镶嵌到道具的ID
                            // An empty, unlocked socket with a fitting bag jewel is always
                            // flagged.
                            if (id == 0)//空的，直接红
                            {
                                showRed = true;
                            }
                            else
                            {
                                Jewel_upDef curJewelUpDef = SingleInstance<Jewel_upDefManager>.instance.GetDataByID(id);
                                int curJewelLV = curJewelUpDef.m_level;
                                int bagJewelLV = SingleInstance<Jewel_upDefManager>.instance.GetDataByID(item.configID).m_level;
                                // A bag jewel of higher level than the inlaid one counts as an
                                // upgrade.
                                if (bagJewelLV > curJewelLV) showRed = true;
                                // The compound check runs only for the part in view, and only when
                                // the inlaid jewel has a next level.
                                if((int)curEqPart == i && curJewelUpDef.m_nextid != 0)
                                {
                                    GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(id);
                                    Jewel_upDef nextExpDef = SingleInstance<Jewel_upDefManager>.instance.GetDataByID(curJewelUpDef.m_nextid);
                                    List<Item> itemList = BaseManager<ItemBagPack>.Instance.GetJewelItems(goodsDef.m_subType, nextExpDef.m_level);
                                    // Starts from the inlaid jewel's experience and adds each
                                    // same-type bag stack as its exp times its count, stopping
                                    // once the next level is reached. For example, 100 current,
                                    // 300 needed, a stack of three exp-50 jewels gives 250, then
                                    // one more exp-50 jewel gives 300 and triggers the point.
                                    int curExp = curJewelUpDef.m_exp;
                                    foreach (var gem in itemList)
                                    {
                                        Jewel_upDef gemdef = SingleInstance<Jewel_upDefManager>.Instance.GetDataByID(gem.configID);
                                        curExp += gemdef.m_exp * gem.number;
                                        if (curExp >= nextExpDef.m_exp)
                                        {
                                            // The compound key is offset by socket index j.
                                            ret.Add(new RedPointsDataManager.Red(RedType.Equip_Stone_Compound, UIEquipPanel.Equip_Stone_compound + j));//合
                                            break;
                                        }
                                    }
                                }
                            }
                            if (showRed)
                            {
                                // The part key is offset by part index i. The item key is offset
                                // by the bag item's instance ID, and only for the part in view.
                                ret.Add(new RedPointsDataManager.Red(RedType.Equip_Stone_Pos, UIEquipPanel.Equip_Stone_Pos + i));//部位
                                if((int)curEqPart == i)
                                {
                                    ret.Add(new RedPointsDataManager.Red(RedType.Equip_Stone_Item, UIEquipPanel.Equip_Stone_Item + item.ID));//宝石
                                }
                            }
                        }
                    }
                }
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Equip_Stone, ret);
            }
        }
    }
}
