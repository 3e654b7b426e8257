/*
 * Tracks the guild boss: the latest boss info reply, a cached boss config row chosen by guild
 * level, and three ranked damage lists. Both requests refresh the cached row when the guild level
 * changes and send the boss id read from it. Each damage reply goes through SortAndSetRank, which
 * rebuilds its target list from pooled items ordered by damage, highest first, with ranks starting
 * at 1. The world and runtime lists are then cut to RANK_COUNT_MAX entries.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Util.Pool;

namespace Game
{
    //工会boss伤害item
    public class GuildBossDamageItem : System.IComparable<GuildBossDamageItem>
    {
        public long playerId;
        public int rank;
        public string targetName;
        public int damage;

        public void SetValue(DamageRecord record)
        {
            this.targetName = record.name;
            this.playerId = record.playerId;
            this.damage = record.releaseDamage;
        }

        /// <summary>
        /// Ascending by damage; SortAndSetRank reverses after sorting to put the highest damage
        /// first.
        /// </summary>
        public int CompareTo(GuildBossDamageItem other)
        {
            return this.damage.CompareTo(other.damage);
        }
    }

    public class GuildBossInfoManager : BaseManager<GuildBossInfoManager>
    {
        public const int RANK_COUNT_MAX = 5;//存储排名数量

        [HideInInspector]
        public int curTargetBossId;

        private GuildbossDef curBossDef;

        public GuildBossInfoResponse curBossInfo { get; set; } = new GuildBossInfoResponse();

        public List<GuildBossDamageItem> localGuildDamageList { get; set; }

        public List<GuildBossDamageItem> worldGuildPercentList { get; set; }

        public List<GuildBossDamageItem> localGuildDamgeRuntimeList { get; set; }

        public override void Init()
        {
            localGuildDamageList = new List<GuildBossDamageItem>();
            worldGuildPercentList = new List<GuildBossDamageItem>();
            localGuildDamgeRuntimeList = new List<GuildBossDamageItem>();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        //请求工会boss信息
        public void RequestGuildBossInfo()
        {
            GuildBossInfoRequest msg = new GuildBossInfoRequest();
            // The boss def is cached and read again when the guild's level differs from its row.
            if (curBossDef == null || curBossDef.m_id != BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildLevel)
            {
                curBossDef = SingleInstance<GuildbossDefManager>.instance.GetDataByID(BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildLevel);
            }
            // The config row id is the guild level, and the boss id sent comes from that row, so a
            // row must exist for the guild's current level.
            msg.bossId = curBossDef.m_boss_id;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        public void ReqGuildBossApply()
        {
            GuildBossApplyRequest msg = new GuildBossApplyRequest();
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        //请求工会boss的伤害列表
        public void RequestGuildBossDamage(int type)
        {
            GuildBossDamageRequest msg = new GuildBossDamageRequest();
            msg.type = type;
            // Uses the same level-keyed refresh as RequestGuildBossInfo; type is passed to the
            // server unchanged.
            if (curBossDef == null || curBossDef.m_id != BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildLevel)
            {
                curBossDef = SingleInstance<GuildbossDefManager>.instance.GetDataByID(BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildLevel);
            }
            msg.bossId = curBossDef.m_boss_id;
            TCPConnection.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// 总公会boss信息
        /// </summary>
        /// <param name="bossInfo"></param>
        public void ReceiveBossInfo(GuildBossInfoResponse bossInfo)
        {
            curBossInfo = bossInfo;
        }
        /// <summary>
        /// 接收本工会伤害列表
        /// </summary>
        /// <param name="list"></param>
        public void ReceiveLocalGuildList(List<DamageRecord> list)
        {
            // The local guild list keeps every record, unlike the two trimmed lists below.
            SortAndSetRank(list, localGuildDamageList);
        }
        /// <summary>
        /// 接收工会boss进度排行
        /// </summary>
        /// <param name="list"></param>
        public void ReceiveWorldGuildPercentList(List<DamageRecord> list)
        {
            SortAndSetRank(list, worldGuildPercentList);
            // Entries after the first RANK_COUNT_MAX (5) are removed from the end. Example: 8
            // records keep ranks 1 to 5.
            for (int i = worldGuildPercentList.Count - 1; i >= RANK_COUNT_MAX; i--)
            {
                worldGuildPercentList.RemoveAt(i);
            }
        }

        /// <summary>
        /// 接受本工会boss伤害排行（运行时）
        /// </summary>
        /// <param name="list"></param>
        public void ReceiveLocalGuildRuntimeDamageList(List<DamageRecord> list)
        {
            SortAndSetRank(list, localGuildDamgeRuntimeList);
            for (int i = localGuildDamgeRuntimeList.Count - 1; i >= RANK_COUNT_MAX; i--)
            {
                localGuildDamgeRuntimeList.RemoveAt(i);
            }
        }

        /// <summary>
        /// 排序并设置排名
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="targetList"></param>
        private void SortAndSetRank(List<DamageRecord> dataList,List<GuildBossDamageItem> targetList)
        {
            targetList.Clear();
            foreach (var item in dataList)
            {
                // Each record is copied into an item taken from ClassAutoPool. SetValue does not
                // set rank, so ranks are assigned after sorting.
                var damageItem = ClassAutoPool<GuildBossDamageItem>.Spawn();
                damageItem.SetValue(item);
                targetList.Add(damageItem);
            }
            //排序
            targetList.Sort();
            // Sort is ascending, so reversing gives highest damage first. List.Sort is unstable,
            // so equal damages have no guaranteed order. Example: damages 300, 900, 500 become
            // 900, 500, 300 with ranks 1, 2, 3.
            targetList.Reverse();
            for (int i = 0; i < targetList.Count; i++)
            {
                targetList[i].rank = i + 1;
            }
        }
    }
}
