// Stand-in game server: the answers of the world, quest and PvE jobs 39-43 (auto-fight and kill-count practice rewards;
// map instances and their modes; the sky tower and LianXianLu; the world boss and TianMo; the guild boss). Monsters,
// hits and deaths are MapObjects.cs's; a kill there reaches MonsterKilled here.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>The monsters the player has killed (job 39, the practice rewards count them).</summary>
        public int MonsterKills;
        /// <summary>The PracticerewardDef rows claimed.</summary>
        public readonly HashSet<int> PracticeRewardsClaimed = new HashSet<int>();
    }

    public partial class World
    {
        /// <summary>A monster the player killed (MapObjects.Die).</summary>
        void MonsterKilled(Session s, MapThing t)
        {
            s.Player.MonsterKills++;
        }

        /// <summary>The kill-count rewards (job 39): each PracticerewardDef row, 0 while the kills fall short of its number,
        /// 1 once reached, 2 once claimed.</summary>
        [Answers(MID.ReqPracticeReward)]
        void PracticeRewards(Session s, object req)
        {
            Player p = s.Player;
            var res = new ResPracticeRewardMessage { killMonsterNum = p.MonsterKills };
            foreach (var r in Tables.Rows("PracticerewardDef"))
            {
                int id = Int(r["id"]);
                res.pr.Add(new PracticeReward { modelId = id, getState = p.PracticeRewardsClaimed.Contains(id) ? 2 : p.MonsterKills >= Int(r["killMonsterNum"]) ? 1 : 0 });
            }
            s.Send(res);
        }

        /// <summary>Claiming a kill-count reward (job 39): its "career,goods,count;..." award for the player's career.</summary>
        [Answers(MID.ReqGetReward)]
        void PracticeRewardClaim(Session s, object req)
        {
            int id = ((ReqGetRewardMessage)req).modelId;
            var row = Tables.Row("PracticerewardDef", id);
            Player p = s.Player;
            if (row == null || p.PracticeRewardsClaimed.Contains(id) || p.MonsterKills < Int(row["killMonsterNum"])) return;
            p.PracticeRewardsClaimed.Add(id);
            var res = new ResGetRewardMessage { modelId = id };
            foreach (ItemAttribute item in GiveCareer(s, row["award"], Goods_Channel.ChannelNone)) res.item.Add(item);
            s.Send(res);
        }

        /// <summary>Grants the cells "career,goods,count;..." of the player's career (0: every career); the bag items given.</summary>
        List<ItemAttribute> GiveCareer(Session s, string cells, Goods_Channel channel)
        {
            var given = new List<ItemAttribute>();
            foreach (string cell in (cells ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] c = cell.Split(',');
                if (c.Length < 3 || (c[0] != "0" && c[0] != s.Player.Job.ToString())) continue;
                ItemAttribute item = Give(s, int.Parse(c[1]), long.Parse(c[2]), channel);
                if (item != null) given.Add(item);
            }
            return given;
        }
    }
}
