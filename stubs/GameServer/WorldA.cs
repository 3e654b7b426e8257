// Stand-in game server: the answers of the world, quest and PvE jobs 34-38 (move and fight, revive, PK mode; map
// travel and lines; loot; gathering and treasure; tasks and NPC dialogue). The map's objects and the combat
// answers are in MapObjects.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        public int Revives, PkMode = (int)PK_Model.PEACE_MODEL;
    }

    public partial class World
    {
        /// <summary>What the client holds from entry on without asking: its learned skills and their hotkeys (the
        /// SkillDef level-1 rows of its career and sex, skill id = career * 10000 + sex * 1000 + slot * 10 + 1).</summary>
        void EnterWorldA(Session s)
        {
            Player p = s.Player;
            var skills = Tables.Rows("SkillDef").Where(r => r["level"] == "1" && int.Parse(r["skillId"]) / 1000 == p.Job * 10 + p.Sex
                && int.Parse(r["hotkey"]) >= 0).OrderBy(r => int.Parse(r["hotkey"])).ToList();
            var learned = new ResLearnSkillMessage();
            var hotkeys = new ResPlayerHotkeyOneMessage();
            foreach (var r in skills)
            {
                learned.skillInfo.Add(new SkillInfo { skillID = int.Parse(r["skillId"]), level = 1 });
                hotkeys.hotKey.Add(new HotKey { key = hotkeys.hotKey.Count, value = int.Parse(r["skillId"]) });
            }
            s.Send(learned);
            s.Send(hotkeys);
        }

        /// <summary>PK mode (job 34): the player's mode is what it asks for; everyone on the map learns it.</summary>
        [Answers(MID.ReqCutPkState)]
        void CutPkState(Session s, object req)
        {
            s.Player.PkMode = (int)((ReqCutPkStateMessage)req).pktype;
            var res = new ResPersonAttributeChangeMessage { personId = s.Player.Id, ability = { new AttributeChanged { type = (int)Property_Type.PkState, value1 = s.Player.PkMode } } };
            foreach (Session o in OnMap(s.Player.MapId)) o.Send(res);
        }

        /// <summary>Revive (job 34): back to full hit points where the player fell; with a revive item (type 3, the goods
        /// GlobalDef 53 names) one is used up.</summary>
        [Answers(MID.ReqPlayerRelive)]
        void Relive(Session s, object req)
        {
            Player p = s.Player;
            if (!p.Dead) return;
            if (((ReqPlayerReliveMessage)req).type == 3 && !Take(s, int.Parse(Tables.Row("GlobalDef", 53)["value"].Split(',')[0]), 1)) return;
            p.Hp = p.MaxHp;
            p.Revives++;
            foreach (Session o in OnMap(p.MapId))
            {
                o.Send(new ResPlayerReliveMessage { reliveInfo = new ReliveInfo { targetID = p.Id, hp = p.Hp, alreadySesurrectionCount = p.Revives } });
                o.Send(HpChange(p.Id, p.Hp));
            }
            SendStateFlag(s);
        }
    }
}
