/*
 * Caches server ranking pages for four kinds of ranking (player, guild, equipment, pet), asks the
 * server for more pages over TCP and answers UI queries about them. Each kind lives in its own
 * two-level dictionary, keyed first by ranking sub type and then by tab. GetShowTypeBySubType
 * reads the ranking definitions to pick the dictionary for a sub type: 2 for equipment, 3 for
 * guild, 4 for pet, any other value for player. RequestRankingMessage builds the next request from
 * the cached entry count, size and time, and the Receive methods merge each reply back into the
 * cache, so the next request continues from where the last reply ended. Init must run first
 * because it creates the dictionaries.
 */
using System;
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{
    /// <summary>
    /// 排行榜信息管理器
    /// </summary>
    public class RankingManager : BaseManager<RankingManager>
    {
        /// <summary>
        /// Player rankings. The outer key is a message's type, which the getters take as subType,
        /// and the inner key is its typeTab. The stored value is the first message received for
        /// that pair, and later pages are merged into its rankingList.
        /// </summary>
        private Dictionary<int, Dictionary<int, ResRankingMessage>> dicPlayerRanking;
        /// <summary>
        /// Same layout for guild rankings, used when the show type is 3.
        /// </summary>
        private Dictionary<int, Dictionary<int, ResGuildRankingMessage>> dicGuildRanking;
        /// <summary>
        /// Same layout for equipment rankings, used when the show type is 2.
        /// </summary>
        private Dictionary<int, Dictionary<int, ResEquipRankingMessage>> dicEquipRanking;
        /// <summary>
        /// Same layout for pet rankings, used when the show type is 4.
        /// </summary>
        private Dictionary<int, Dictionary<int, ResPetRankingMessage>> dicPetRanking;

        /// <summary>
        /// Creates the four empty caches. Every getter and receiver reads them, so this must run
        /// before any of them.
        /// </summary>
        public override void Init()
        {
            dicPlayerRanking = new Dictionary<int, Dictionary<int, ResRankingMessage>>();
            dicGuildRanking = new Dictionary<int, Dictionary<int, ResGuildRankingMessage>>();
            dicEquipRanking = new Dictionary<int, Dictionary<int, ResEquipRankingMessage>>();
            dicPetRanking = new Dictionary<int, Dictionary<int, ResPetRankingMessage>>();
        }

        /// <summary>
        /// Returns the cached player ranking for the sub type and tab, or null when either key is
        /// missing. Both levels are checked with ContainsKey, so unknown keys give null rather than
        /// an exception.
        /// </summary>
        public ResRankingMessage GetRankingMessage(int subType, int typeTab)
        {
            ResRankingMessage resRanking = null;

            if (dicPlayerRanking.ContainsKey(subType))
            {
                Dictionary<int, ResRankingMessage> dic = dicPlayerRanking[subType];
                if (dic.ContainsKey(typeTab))
                {
                    resRanking = dic[typeTab];
                }
            }

            return resRanking;
        }

        /// <summary>
        /// Guild counterpart of GetRankingMessage; returns null when nothing is cached for the
        /// pair.
        /// </summary>
        public ResGuildRankingMessage GetGuildRankingMessage(int subType, int typeTab)
        {
            ResGuildRankingMessage resRanking = null;

            if (dicGuildRanking.ContainsKey(subType))
            {
                Dictionary<int, ResGuildRankingMessage> dic = dicGuildRanking[subType];
                if (dic.ContainsKey(typeTab))
                {
                    resRanking = dic[typeTab];
                }
            }

            return resRanking;
        }

        /// <summary>
        /// Equipment counterpart of GetRankingMessage; returns null when nothing is cached for the
        /// pair.
        /// </summary>
        public ResEquipRankingMessage GetEquipRankingMessage(int subType, int typeTab)
        {
            ResEquipRankingMessage resRanking = null;

            if (dicEquipRanking.ContainsKey(subType))
            {
                Dictionary<int, ResEquipRankingMessage> dic = dicEquipRanking[subType];
                if (dic.ContainsKey(typeTab))
                {
                    resRanking = dic[typeTab];
                }
            }

            return resRanking;
        }

        /// <summary>
        /// Pet counterpart of GetRankingMessage; returns null when nothing is cached for the pair.
        /// </summary>
        public ResPetRankingMessage GetPetRankingMessage(int subType, int typeTab)
        {
            ResPetRankingMessage resRanking = null;

            if (dicPetRanking.ContainsKey(subType))
            {
                Dictionary<int, ResPetRankingMessage> dic = dicPetRanking[subType];
                if (dic.ContainsKey(typeTab))
                {
                    resRanking = dic[typeTab];
                }
            }

            return resRanking;
        }

        /// <summary>
        /// Returns how many entries are cached for the pair, picking the dictionary by show type,
        /// and returns 0 when nothing is cached. The value is an entry count, and
        /// RequestRankingMessage sends it as the page field.
        /// </summary>
        public int GetRankingMessagePageCount(int subType, int typeTab)
        {
            int showType = GetShowTypeBySubType(subType);
            int pageSize = 0;

            switch (showType)
            {
                case 2:
                    ResEquipRankingMessage resEquip = GetEquipRankingMessage(subType, typeTab);
                    if (resEquip != null)
                    {
                        pageSize = resEquip.rankingList.Count;
                    }
                    break;
                case 3:
                    ResGuildRankingMessage resGuild = GetGuildRankingMessage(subType, typeTab);
                    if (resGuild != null)
                    {
                        pageSize = resGuild.rankingList.Count;
                    }
                    break;
                case 4:
                    ResPetRankingMessage resPet = GetPetRankingMessage(subType, typeTab);
                    if(resPet != null)
                    {
                        pageSize = resPet.rankingList.Count;
                    }
                    break;
                default:
                    ResRankingMessage resPlayer = GetRankingMessage(subType, typeTab);
                    if (resPlayer != null)
                    {
                        pageSize = resPlayer.rankingList.Count;
                    }
                    break;
            }

            return pageSize;
        }

        /// <summary>
        /// Returns the time stamp of the cached snapshot. When nothing is cached it returns null,
        /// because every branch overwrites the empty-string start value through the ?. operator.
        /// The value goes out with the next request, and the Receive methods compare it to detect a
        /// changed snapshot.
        /// </summary>
        public string GetRankingMessageTime(int subType, int typeTab)
        {
            int showType = GetShowTypeBySubType(subType);
            string time = string.Empty;

            switch (showType)
            {
                case 2:
                    ResEquipRankingMessage resEquip = GetEquipRankingMessage(subType, typeTab);
                    time = resEquip?.time;
                    break;
                case 3:
                    ResGuildRankingMessage resGuild = GetGuildRankingMessage(subType, typeTab);
                    time = resGuild?.time;
                    break;
                case 4:
                    ResPetRankingMessage resPet = GetPetRankingMessage(subType, typeTab);
                    time = resPet?.time;
                    break;
                default:
                    ResRankingMessage resPlayer = GetRankingMessage(subType, typeTab);
                    time = resPlayer?.time;
                    break;
            }

            return time;
        }

        /// <summary>
        /// Returns the total number of entries reported for the ranking. When nothing is cached yet
        /// it falls back to 100, so the first load-more check compares against 100 rather than 0.
        /// </summary>
        public int GetRankingMessageSize(int subType, int typeTab)
        {
            int showType = GetShowTypeBySubType(subType);
            int rankSize = 100;

            switch (showType)
            {
                case 2:
                    ResEquipRankingMessage resEquip = GetEquipRankingMessage(subType, typeTab);
                    if (resEquip != null)
                    {
                        rankSize = resEquip.size;
                    }
                    break;
                case 3:
                    ResGuildRankingMessage resGuild = GetGuildRankingMessage(subType, typeTab);
                    if (resGuild != null)
                    {
                        rankSize = resGuild.size;
                    }
                    break;
                case 4:
                    ResPetRankingMessage resPet = GetPetRankingMessage(subType, typeTab);
                    if (resPet != null)
                    {
                        rankSize = resPet.size;
                    }
                    break;
                default:
                    ResRankingMessage resPlayer = GetRankingMessage(subType, typeTab);
                    if (resPlayer != null)
                    {
                        rankSize = resPlayer.size;
                    }
                    break;
            }

            return rankSize;
        }

        /// <summary>
        /// Asks the server for the next block of a ranking. Lookups use subType and typeSubTab, and
        /// the request fields are shifted one level: the request's type gets subType, its subType
        /// gets typeTab and its typeTab gets typeSubTab. The type parameter is not read.
        /// </summary>
        public void RequestRankingMessage(int type, int subType, int typeTab, int typeSubTab, bool isLoadMore)
        {
            int rankSize = GetRankingMessageSize(subType, typeSubTab);
            int pageCount = GetRankingMessagePageCount(subType, typeSubTab);

            // A load-more call stops once the cache holds at least as many entries as the reported
            // size. Example: with size 100 and 100 entries cached it returns here; with 50 cached
            // it sends a request with page 50. With nothing cached pageCount is 0, so the request
            // is always sent.
            if (isLoadMore && pageCount >= rankSize && pageCount != 0)
            {
                return;
            }

            ReqRankingMessage request = new ReqRankingMessage()
            {
                type = subType,
                subType = typeTab,
                typeTab = typeSubTab,
                page = pageCount,
                time = GetRankingMessageTime(subType, typeSubTab),
            };

            TCPConnection.Instance.Send(MID.ReqRanking, request);
        }

        /// <summary>
        /// Averages the data value of the first total entries of the player ranking with sub type
        /// 101 and tab 0, rounding up. It returns -1 when that ranking is not cached or is empty.
        /// Example: data 100 and 101 with total 2 gives 201 / 2 = 100.5, returned as 101. If total
        /// exceeds the cached count, only the cached entries are averaged.
        /// </summary>
        public int GetRankingAVGFight(int total)
        {
            ResRankingMessage res = GetRankingMessage(101, 0);

            if (res == null || res.rankingList.Count == 0)
            {
                return -1;
            }

            long sumFight = 0;
            int count = 0;
            for (int i = 0; i < res.rankingList.Count; i++)
            {
                Ranking rank = res.rankingList[i];

                if (i < total)
                {
                    sumFight += rank.data;
                    count++;
                }
                else
                {
                    // The list is walked from the start, so breaking at index total leaves exactly
                    // the first total entries in the sum.
                    break;
                }
            }

            return (int)Math.Ceiling(sumFight * 1.0f / count);
        }

        /// <summary>
        /// Merges a received player ranking page into the cache. The first message for a type and
        /// tab pair is stored as it is; later messages update that stored instance and never
        /// replace it.
        /// </summary>
        public void ReceiveRankingMessage(ResRankingMessage resRankingMessage)
        {
            if (dicPlayerRanking.ContainsKey(resRankingMessage.type))
            {
                Dictionary<int, ResRankingMessage> dic = dicPlayerRanking[resRankingMessage.type];
                if (dic.ContainsKey(resRankingMessage.typeTab))
                {
                    // A page whose first entry has sort 1 is the start of the ranking, so the old
                    // entries are dropped before appending. Otherwise a time stamp that differs
                    // from the cached one marks a new snapshot and also drops the old pages, so
                    // entries from two snapshots never mix.
                    if (resRankingMessage.rankingList.Count > 0 && resRankingMessage.rankingList[0].sort == 1)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }
                    else if (dic[resRankingMessage.typeTab].time != resRankingMessage.time)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }


                    // A page is appended only while the cache holds fewer entries than the
                    // reported size. Example: size 100 with 50 cached and a 50-entry page arriving
                    // gives 100 entries; a further page with the same time is not appended.
                    if (dic[resRankingMessage.typeTab].rankingList.Count < resRankingMessage.size)
                    {
                        dic[resRankingMessage.typeTab].rankingList.AddRange(resRankingMessage.rankingList);
                    }
                    // Time and the player's own ranking are updated even when the page was not
                    // appended, so later requests carry the newest time.
                    dic[resRankingMessage.typeTab].time = resRankingMessage.time;
                    dic[resRankingMessage.typeTab].myRanking = resRankingMessage.myRanking;
                }
                else
                {
                    // A new tab under a known type: the message object itself becomes the cache
                    // entry.
                    dic.Add(resRankingMessage.typeTab, resRankingMessage);
                }
            }
            else
            {
                // The first message for this type creates its tab dictionary.
                Dictionary<int, ResRankingMessage> dic = new Dictionary<int, ResRankingMessage>();
                dic.Add(resRankingMessage.typeTab, resRankingMessage);
                dicPlayerRanking.Add(resRankingMessage.type, dic);
            }
        }

        /// <summary>
        /// Guild version of ReceiveRankingMessage, with the same reset, append and size rules.
        /// </summary>
        public void ReceiveGuildRankingMessage(ResGuildRankingMessage resRankingMessage)
        {
            if (dicGuildRanking.ContainsKey(resRankingMessage.type))
            {
                Dictionary<int, ResGuildRankingMessage> dic = dicGuildRanking[resRankingMessage.type];
                if (dic.ContainsKey(resRankingMessage.typeTab))
                {
                    if (resRankingMessage.rankingList.Count > 0 && resRankingMessage.rankingList[0].sort == 1)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }
                    else if (dic[resRankingMessage.typeTab].time != resRankingMessage.time)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }

                    if (dic[resRankingMessage.typeTab].rankingList.Count < resRankingMessage.size)
                    {
                        dic[resRankingMessage.typeTab].rankingList.AddRange(resRankingMessage.rankingList);
                    }
                    dic[resRankingMessage.typeTab].time = resRankingMessage.time;
                    dic[resRankingMessage.typeTab].myRanking = resRankingMessage.myRanking;
                }
                else
                {
                    dic.Add(resRankingMessage.typeTab, resRankingMessage);
                }
            }
            else
            {
                Dictionary<int, ResGuildRankingMessage> dic = new Dictionary<int, ResGuildRankingMessage>();
                dic.Add(resRankingMessage.typeTab, resRankingMessage);
                dicGuildRanking.Add(resRankingMessage.type, dic);
            }
        }

        /// <summary>
        /// Equipment version of ReceiveRankingMessage, with the same reset, append and size rules.
        /// </summary>
        public void ReceiveEquipRankingMessage(ResEquipRankingMessage resRankingMessage)
        {
            if (dicEquipRanking.ContainsKey(resRankingMessage.type))
            {
                Dictionary<int, ResEquipRankingMessage> dic = dicEquipRanking[resRankingMessage.type];
                if (dic.ContainsKey(resRankingMessage.typeTab))
                {
                    if (resRankingMessage.rankingList.Count > 0 && resRankingMessage.rankingList[0].sort == 1)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }
                    else if (dic[resRankingMessage.typeTab].time != resRankingMessage.time)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }

                    if (dic[resRankingMessage.typeTab].rankingList.Count < resRankingMessage.size)
                    {
                        dic[resRankingMessage.typeTab].rankingList.AddRange(resRankingMessage.rankingList);
                    }
                    dic[resRankingMessage.typeTab].time = resRankingMessage.time;
                    dic[resRankingMessage.typeTab].myRanking = resRankingMessage.myRanking;
                }
                else
                {
                    dic.Add(resRankingMessage.typeTab, resRankingMessage);
                }
            }
            else
            {
                Dictionary<int, ResEquipRankingMessage> dic = new Dictionary<int, ResEquipRankingMessage>();
                dic.Add(resRankingMessage.typeTab, resRankingMessage);
                dicEquipRanking.Add(resRankingMessage.type, dic);
            }
        }

        /// <summary>
        /// Pet version of ReceiveRankingMessage, with the same reset, append and size rules.
        /// </summary>
        public void ReceivePetRankingMessage(ResPetRankingMessage resRankingMessage)
        {
            if (dicPetRanking.ContainsKey(resRankingMessage.type))
            {
                Dictionary<int, ResPetRankingMessage> dic = dicPetRanking[resRankingMessage.type];
                if (dic.ContainsKey(resRankingMessage.typeTab))
                {
                    if (resRankingMessage.rankingList.Count > 0 && resRankingMessage.rankingList[0].sort == 1)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }
                    else if (dic[resRankingMessage.typeTab].time != resRankingMessage.time)
                    {
                        dic[resRankingMessage.typeTab].rankingList.Clear();
                    }

                    if (dic[resRankingMessage.typeTab].rankingList.Count < resRankingMessage.size)
                    {
                        dic[resRankingMessage.typeTab].rankingList.AddRange(resRankingMessage.rankingList);
                    }
                    dic[resRankingMessage.typeTab].time = resRankingMessage.time;
                    dic[resRankingMessage.typeTab].myRanking = resRankingMessage.myRanking;
                }
                else
                {
                    dic.Add(resRankingMessage.typeTab, resRankingMessage);
                }
            }
            else
            {
                Dictionary<int, ResPetRankingMessage> dic = new Dictionary<int, ResPetRankingMessage>();
                dic.Add(resRankingMessage.typeTab, resRankingMessage);
                dicPetRanking.Add(resRankingMessage.type, dic);
            }
        }

        /// <summary>
        /// Returns the show type of the first ranking definition whose m_sub_type matches, scanning
        /// all definitions on each call. An unknown sub type gives 1, which sends it to the player
        /// dictionary in every switch here.
        /// </summary>
        public int GetShowTypeBySubType(int subType)
        {
            foreach (RankingDef data in RankingDefManager.Instance.data.Values)
            {
                if(subType == data.m_sub_type)
                {
                    return data.m_show_type;
                }
            }

            return 1;
        }

        /// <summary>
        /// Same linear scan, but returns the whole definition, or null when no definition has that
        /// sub type.
        /// </summary>
        public RankingDef GetRankingDefBySubType(int subType)
        {
            foreach(RankingDef data in RankingDefManager.Instance.data.Values)
            {
                if(subType == data.m_sub_type)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Sends an award claim using the same shifted field mapping as RequestRankingMessage; the
        /// type parameter is not read.
        /// </summary>
        public void RequestRankingAward(int type, int subType, int typeTab, int typeSubTab)
        {
            ReqRankingAwardMessage request = new ReqRankingAwardMessage()
            {
                type = subType,
                subType = typeTab,
                typeTab = typeSubTab
            };

            TCPConnection.Instance.Send(ProtoMessage.MID.ReqRankingAward, request);
        }

        /// <summary>
        /// Handles the award reply. A lastAwardType of 0 raises a MoveTips event with a language
        /// text. The new value is then written into the cached own-ranking record, so the UI sees
        /// it without a new request.
        /// </summary>
        public void ReceiveRankingAward(ResRankingAwardMessage message)
        {
            if(message.lastAwardType == 0)
            {
                GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001273));
            }

            // The reply's subType and typeTab are used as the outer and inner cache keys, and the
            // show type picks the dictionary. Nothing is updated if the pair or its myRanking is
            // not cached.
            int showType = GetShowTypeBySubType(message.subType);
            switch (showType)
            {
                case 2:
                    ResEquipRankingMessage resEquip = GetEquipRankingMessage(message.subType, message.typeTab);
                    if (resEquip != null && resEquip.myRanking != null)
                    {
                        resEquip.myRanking.playInfo.lastAwardType = message.lastAwardType;
                    }
                    break;
                case 3:
                    ResGuildRankingMessage resGuild = GetGuildRankingMessage(message.subType, message.typeTab);
                    if (resGuild != null && resGuild.myRanking != null)
                    {
                        resGuild.myRanking.playInfo.lastAwardType = message.lastAwardType;
                    }
                    break;
                case 4:
                    ResPetRankingMessage resPet = GetPetRankingMessage(message.subType, message.typeTab);
                    if(resPet != null && resPet.myRanking != null)
                    {
                        resPet.myRanking.playInfo.lastAwardType = message.lastAwardType;
                    }
                    break;
                default:
                    ResRankingMessage resPlayer = GetRankingMessage(message.subType, message.typeTab);
                    if (resPlayer != null && resPlayer.myRanking != null)
                    {
                        resPlayer.myRanking.playInfo.lastAwardType = message.lastAwardType;
                    }
                    break;
            }
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
    }
}
