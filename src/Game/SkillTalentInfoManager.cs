/*
 * Holds the player's talent nodes keyed by position and a map of equal-order levels, both rebuilt
 * from server responses. Sends talent list, level-up, reset and point-purchase requests, and
 * computes which nodes get red points. ReceiveTalentList replaces both maps, while
 * ReceiveTalentNodeLevelup updates one existing node and replaces the equal-order map. Init must
 * run before any receive or lookup, since it creates both dictionaries.
 */
using ProtoMessage;
using System.Collections.Generic;
using UIFrameWork;
using UI;
using Util.Network;
using Util;
using Util.DebugTools;
using Util.SingleInstance;

namespace Game
{
    public class SkillTalentInfoManager : BaseManager<SkillTalentInfoManager>
    {
        /// <summary>
        /// Keyed by TalentNode.position; each value is updated in place by ConvertByNode rather
        /// than replaced.
        /// </summary>
        Dictionary<int, SkillTalentItem> dicTalentNode;

        /// <summary>
        /// Maps an equal-order position to its level, parsed from strings such as "3_2,5_1" into
        /// {3:2, 5:1}.
        /// </summary>
        Dictionary<int, int> equalOrderDic;

        public int SkillTalentResetCount { get; set; }

        public void RequestTalentList()
        {
            ReqTalentNodeListMessage mes = new ReqTalentNodeListMessage();

            TCPConnection.instance.Send(MID.ReqTalentNodeList, mes);
        }

        public void RequestTalentNodeLevelup(int groupType, int position)
        {
            ReqTalentNodeLevelupMessage mes = new ReqTalentNodeLevelupMessage();
            mes.group_type = groupType;
            mes.position = position;
            TCPConnection.instance.Send(MID.ReqTalentNodeLevelup, mes);
        }

        public void RequestTalentReset()
        {
            // With a positive count the player confirms in a tips dialog before the reset request
            // is sent; otherwise no request is sent here and the skill tips panel opens instead.
            if (SkillTalentResetCount > 0)
            {
                string temp = "首次天赋重置免费,是否继续？";

                UITipsPanel.DoSimple(temp, true, (v) =>
                {
                    ReqTalentResetMessage mes = new ReqTalentResetMessage();
                    TCPConnection.instance.Send(MID.ReqTalentReset, mes);
                }, null);
            }
            else
            {
                UIManager.Instance.ShowUI("ui_skill_tips_panel", 1);
            }
        }

        public void RequestTalentPointBuy(int payType)
        {
            ReqTalentPointBuyMessage mes = new ReqTalentPointBuyMessage();
            mes.type = payType;
            TCPConnection.instance.Send(MID.ReqTalentPointBuy, mes);
        }

        public void ReceiveTalentList(List<TalentNode> nodeList, string equalOrderStr)
        {
            // Clearing first drops positions absent from the new list; the ContainsKey check then
            // only matters when the list repeats a position, where the later node is converted
            // onto the same item.
            dicTalentNode.Clear();
            foreach (TalentNode item in nodeList)
            {
                if (dicTalentNode.ContainsKey(item.position) == false)
                {
                    dicTalentNode.Add(item.position, new SkillTalentItem());
                }

                dicTalentNode[item.position].ConvertByNode(item);
            }

            equalOrderDic.Clear();
            string[] strs = equalOrderStr.Split(',');

            for (int i = 0; i < strs.Length; i++)
            {
                // Empty segments, such as the one after a trailing comma in "3_2,", are skipped.
                if (!string.IsNullOrEmpty(strs[i]))
                {
                    string[] pair = strs[i].Split('_');

                    int key, value;

                    // A TryParse that fails leaves 0, so a bad number maps to key or value 0. A
                    // segment with no '_' throws on pair[1].
                    int.TryParse(pair[0], out key);
                    int.TryParse(pair[1], out value);

                    // A repeated key keeps the last value, e.g. "3_2,3_4" leaves 3 mapped to 4.
                    if (equalOrderDic.ContainsKey(key))
                    {
                        equalOrderDic[key] = value;
                    }
                    else
                    {
                        equalOrderDic.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 for a position not in the map, and CheckTalentRedData compares that 0 against
        /// the required level.
        /// </summary>
        public int GetEqualOrderLevel(int equal_order_position)
        {
            int value = 0;
            if (equalOrderDic.ContainsKey(equal_order_position))
            {
                value = equalOrderDic[equal_order_position];
            }
            return value;
        }

        public void ReceiveTalentNodeLevelup(TalentNode node, string equalOrderStr)
        {
            // The position must already exist from an earlier ReceiveTalentList, or the indexer
            // throws KeyNotFoundException.
            dicTalentNode[node.position].ConvertByNode(node);

            // Parses the same "key_value" format as ReceiveTalentList and replaces the whole
            // equal-order map rather than merging into it.
            equalOrderDic.Clear();
            string[] strs = equalOrderStr.Split(',');

            for (int i = 0; i < strs.Length; i++)
            {
                if (!string.IsNullOrEmpty(strs[i]))
                {
                    string[] pair = strs[i].Split('_');

                    int key, value;

                    int.TryParse(pair[0], out key);
                    int.TryParse(pair[1], out value);

                    if (equalOrderDic.ContainsKey(key))
                    {
                        equalOrderDic[key] = value;
                    }
                    else
                    {
                        equalOrderDic.Add(key, value);
                    }
                }
            }
        }

        public SkillTalentItem GetTalentItem(int position)
        {
            // Throws KeyNotFoundException for an unknown position, whereas GetTalentItemByIndex
            // returns null.
            return dicTalentNode[position];
        }

        public Dictionary<int, SkillTalentItem> GetTalentDictionary()
        {
            // Returns the live dictionary, not a copy.
            return dicTalentNode;
        }

        public SkillTalentItem GetTalentItemByIndex(int index)
        {
            foreach (var item in dicTalentNode)
            {
                // Linear scan: a node with no def compares against null and never matches, and the
                // first match in dictionary enumeration order is returned.
                if (index == item.Value.def?.m_panel_index)
                {
                    return item.Value;
                }
            }

            return null;
        }

        public void CheckTalentRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.
                CheckFunctionOpen(GameDefine.FunctionOpen.JiNeng, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }

            var redList = new List<RedPointsDataManager.Red>();

            foreach (var item in dicTalentNode.Values)
            {
                // Only nodes that the player's level unlocks and that are still below their
                // maximum level are considered.
                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= item.def.m_plevel && item.def.m_level < item.def.m_level_max)
                {
                    string[] temps = item.def.m_condition.Split(',');
                    bool conditionsMet = true;
                    // m_condition "type,needLevel" uses type as a position key into the node map,
                    // e.g. "12,3" needs the node at position 12 at level 3 or more; a type of 0,
                    // an absent position or any other part count leaves the condition met.
                    if (temps.Length == 2)
                    {
                        int type;
                        int needLevel;
                        int.TryParse(temps[0], out type);
                        if (type != 0)
                        {
                            int.TryParse(temps[1], out needLevel);
                            var dicT = GetTalentDictionary();
                            if (dicT.ContainsKey(type))
                            {
                                var node = dicT[type];
                                conditionsMet = node.def.m_level >= needLevel;
                            }
                        }
                    }
                    temps = item.def.m_equal_order_condition.Split(',');
                    int id;
                    int lev;
                    int.TryParse(temps[0], out id);
                    // A single-part condition passes null to TryParse, which gives lev 0, so "7"
                    // only asks that entry 7's level be at least 0, which the 0 returned for a
                    // missing entry meets.
                    int.TryParse(temps.Length > 1 ? temps[1] : null, out lev);

                    if (id != 0 && conditionsMet)
                    {
                        conditionsMet = GetEqualOrderLevel(id) >= lev;
                    }

                    // Both the practice and money costs must pass CheckCost before the node gets a
                    // red point keyed by its talentId.
                    if (conditionsMet && GameDefine.CheckCost(item.def.m_practice) && GameDefine.CheckCost(item.def.m_money))
                    {
                        redList.Add(new RedPointsDataManager.Red(RedType.Talent, "Talent_Item_" + item.talentId));
                    }
                }
            }

            // Publishes the list for the talent category even when it is empty.
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Talent, redList);
        }

        public override void Init()
        {
            dicTalentNode = new Dictionary<int, SkillTalentItem>();
            equalOrderDic = new Dictionary<int, int>();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
    }
}
