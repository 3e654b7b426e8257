// Stand-in game server: the objects of a map (monsters, NPCs, gather nodes) placed from the map's config rows
// (config/<map>.xml, the file the client reads too), their hit points, the answers to a skill's use and hits
// (damage, deaths) and a kill's drop. Any map the player enters gets its objects this way (an instance too).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ProtoMessage;

namespace GameServer
{
    /// <summary>A monster, NPC or gather node on a map (in an instance's copy of it: Copy, 0 on a shared map); type is the
    /// client's CharacterType.</summary>
    public class MapThing
    {
        public long Id;
        public int Type, ModelId, MapId, Copy, Hp, MaxHp, Level;
        public float X, Y, Z;
        public bool Dead { get { return Type == 2 && Hp <= 0; } }
    }

    public partial class Player
    {
        public int Hp = -1;
        /// <summary>The damage one hit of the player deals (no attribute formulas in this stand-in).</summary>
        public int Attack = 50;
        public int MaxHp { get { return 100 * Level; } }
        public bool Dead { get { return Hp == 0; } }
    }

    public partial class World
    {
        const int TypeMonster = 2, TypeNpc = 3, TypeCollect = 4;
        readonly Dictionary<(int, int), List<MapThing>> m_maps = new Dictionary<(int, int), List<MapThing>>();
        long m_nextThing = 800000000;

        /// <summary>The objects of a map (or of an instance's copy of it), placed on first use from its config rows: each
        /// row's id (a MonsterDef, NpcDef or CollectDef id), position and number.</summary>
        public List<MapThing> MapThings(int mapId, int copy = 0)
        {
            List<MapThing> list;
            if (m_maps.TryGetValue((mapId, copy), out list)) return list;
            list = m_maps[(mapId, copy)] = new List<MapThing>();
            XmlDocument doc = MapConfig(mapId);
            if (doc == null) return list;
            var types = new Dictionary<string, int> { { "monsterdef", TypeMonster }, { "npcdef", TypeNpc }, { "collectdef", TypeCollect } };
            foreach (XmlNode section in doc.DocumentElement.FirstChild.ChildNodes)
            {
                int type;
                if (!types.TryGetValue(section.Name, out type)) continue;
                foreach (XmlNode row in section.ChildNodes)
                {
                    if (row.NodeType != XmlNodeType.Element) continue;
                    // Gather nodes of CollectDef type 0 the client places itself (Game.CollectGatherManager).
                    var collect = type == TypeCollect ? Tables.Row("CollectDef", (long)Value(row, "id")) : null;
                    if (type == TypeCollect && (collect == null || collect["type"] == "0")) continue;
                    int number = Math.Max(1, (int)Value(row, "number"));
                    for (int i = 0; i < number; i++)
                    {
                        // The map's "y" is the ground's second axis and "z" the height, as the client reads them;
                        // several of one row stand a step apart.
                        var t = new MapThing { Id = ++m_nextThing, Type = type, ModelId = (int)Value(row, "id"), MapId = mapId, Copy = copy, Level = 1,
                            X = Value(row, "position/x") + i, Y = Value(row, "position/z"), Z = Value(row, "position/y") };
                        MonsterStats(t);
                        list.Add(t);
                    }
                }
            }
            return list;
        }

        /// <summary>A monster's hit points and level from its MonsterDef row (1 where it has none).</summary>
        static void MonsterStats(MapThing t)
        {
            if (t.Type != TypeMonster) return;
            var def = Tables.Row("MonsterDef", t.ModelId);
            t.MaxHp = t.Hp = def == null ? 1 : int.Parse(def["hp"]);
            t.Level = def == null ? 1 : int.Parse(def["level"]);
        }

        /// <summary>A map's config (config/<map>.xml, the file the client reads too), read once; null where it has none.</summary>
        static readonly Dictionary<int, XmlDocument> s_mapConfigs = new Dictionary<int, XmlDocument>();
        static XmlDocument MapConfig(int mapId)
        {
            XmlDocument doc;
            if (s_mapConfigs.TryGetValue(mapId, out doc)) return doc;
            string file = Path.Combine(Tables.Source, "..", "..", "..", "Assets", "StreamingAssets", "config", mapId + ".xml");
            if (File.Exists(file)) { doc = new XmlDocument(); doc.Load(file); }
            return s_mapConfigs[mapId] = doc;
        }

        /// <summary>The arrival spot of a portal of a map (its config row's bornPosition; the first portal's for id 0), or the origin.</summary>
        public static Vector3 PortalBorn(int mapId, int portalId)
        {
            var pos = new Vector3();
            XmlDocument doc = MapConfig(mapId);
            if (doc == null) return pos;
            foreach (XmlNode row in doc.SelectNodes("/*/*/portaldef/*"))
            {
                if (portalId != 0 && (int)Value(row, "id") != portalId) continue;
                pos.x = Value(row, "bornPosition/x"); pos.y = Value(row, "bornPosition/z"); pos.z = Value(row, "bornPosition/y");
                break;
            }
            return pos;
        }

        static float Value(XmlNode row, string path)
        {
            XmlNode n = row.SelectSingleNode(path);
            float v;
            return n != null && n.Attributes["value"] != null && float.TryParse(n.Attributes["value"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        MapThing Thing(Session s, long id)
        {
            return MapThings(s.Player.MapId, s.Player.Copy).FirstOrDefault(t => t.Id == id);
        }

        /// <summary>The players on a map, or in an instance's copy of it.</summary>
        IEnumerable<Session> OnMap(int mapId, int copy = 0)
        {
            return m_sessions.Where(o => o.Player != null && o.Player.InMap && o.Player.MapId == mapId && o.Player.Copy == copy);
        }

        /// <summary>The player learns the objects of the map it entered; monsters killed before stand again.</summary>
        void SendMapThings(Session s)
        {
            if (s.Player.Hp < 0) s.Player.Hp = s.Player.MaxHp;
            var res = new MapObjectEnterMapResponse();
            foreach (MapThing t in MapThings(s.Player.MapId, s.Player.Copy))
            {
                if (t.Dead) t.Hp = t.MaxHp;
                res.mapObjects.Add(MapObjectOf(t));
            }
            if (res.mapObjects.Count > 0) s.Send(res);
        }

        static MapObject MapObjectOf(MapThing t)
        {
            return new MapObject
            {
                type = t.Type, id = t.Id, modelID = t.ModelId,
                absInfo = new AbsInfo { position = new Vector3 { x = t.X, y = t.Y, z = t.Z }, direction = new Vector3() },
                person = new PersonSyncAttribute { id = t.Id, hp = t.Hp, maxHp = t.MaxHp, level = t.Level, speed = 3, limitTime = ChiefLimit(t.Id) },
            };
        }

        [Answers(MID.ReqUseSkill)]
        void UseSkill(Session s, object req)
        {
            var r = (ReqUseSkillMessage)req;
            if (r.robotId != 0) { BotUseSkill(s, r); return; }
            Player p = s.Player;
            var def = Tables.Row("SkillDef", r.skillID * 100L + 1);
            bool ok = def != null && !p.Dead;
            var res = new ResUseSkillMessage { CasterID = p.Id, SkillID = r.skillID, targetID = r.targetID, dircetionY = r.dircetionY,
                destination = r.destination, fire = r.fire, isUseSucceed = ok ? 1 : 2 };
            foreach (Session o in OnMap(p.MapId, p.Copy)) o.Send(res);
            if (!ok) return;
            if (r.destination != null && (r.destination.x != 0 || r.destination.z != 0)) { p.X = r.destination.x; p.Y = r.destination.y; p.Z = r.destination.z; }
            // The skill's cooldown (SkillDef cd, ms) starts now; the client's bar counts it down.
            s.Send(new ResSkillCoolingMessage { skillId = r.skillID, personId = p.Id, loseCDTime = Now() + int.Parse(def["cd"]) });
        }

        /// <summary>A skill's hit: each target in the request loses the caster's attack; a monster struck back at
        /// hits the caster with its own attack; what reaches 0 hit points dies, and a monster's kill drops its loot.</summary>
        [Answers(MID.ReqCountHurtResult)]
        void CountHurt(Session s, object req)
        {
            var r = (ReqCountHurtResultMessage)req;
            if (r.robotId != 0) { BotHurt(s, r); return; }
            Player p = s.Player;
            if (p.Dead) return;
            var res = new ResCountHurtResultMessage { CasterID = p.Id, skillID = r.skillID };
            var dead = new List<PersonDieInfo>();
            var strikes = new List<MapThing>();
            var foes = new List<Session>();
            foreach (CountTarget c in r.count)
            {
                MapThing t = Thing(s, c.targetID);
                Session foe = t == null ? Foe(s, c.targetID) : null;
                if (foe != null)
                {
                    int hit = Math.Min(foe.Player.Hp, p.Attack);
                    foe.Player.Hp -= hit;
                    res.hurtResult.Add(new HurtResultInfo { TargetID = foe.Player.Id, hurtResult = { new HurtResult { hurtType = 1, hurtValue = hit } }, repel = c.repel });
                    foes.Add(foe);
                    continue;
                }
                if (t == null || t.Type != TypeMonster || t.Dead) continue;
                int damage = Math.Min(t.Hp, p.Attack);
                t.Hp -= damage;
                MonsterHit(s, t, damage);
                res.hurtResult.Add(new HurtResultInfo { TargetID = t.Id, hurtResult = { new HurtResult { hurtType = 1, hurtValue = damage } }, repel = c.repel });
                if (t.Dead) dead.Add(new PersonDieInfo { id = t.Id, killId = p.Id });
                else strikes.Add(t);
            }
            if (res.hurtResult.Count == 0) return;
            foreach (Session o in OnMap(p.MapId, p.Copy))
            {
                o.Send(res);
                foreach (HurtResultInfo h in res.hurtResult)
                {
                    MapThing t = Thing(s, h.TargetID);
                    o.Send(HpChange(h.TargetID, t != null ? t.Hp : SessionOf(h.TargetID).Player.Hp));
                }
            }
            if (dead.Count > 0) Die(s, dead, r.skillID);
            foreach (MapThing t in strikes) StrikeBack(s, t);
            foreach (Session foe in foes.Where(o => o.Player.Dead)) Killed(foe, p, r.skillID);
        }

        /// <summary>Another player on the caster's map whom its PK mode lets it hurt (OtherPlayer.GetBattleTargetType:
        /// any mode but peace, teammates spared), alive; else null.</summary>
        Session Foe(Session s, long id)
        {
            Session o = SessionOf(id);
            Player p = s.Player;
            if (o == null || o == s || !o.Player.InMap || o.Player.MapId != p.MapId || o.Player.Dead) return null;
            if (p.PkMode == (int)PK_Model.PEACE_MODEL || (p.Team != null && p.Team == o.Player.Team)) return null;
            return o;
        }

        /// <summary>A player killed by another: its death and state to the map, and the killer into its enemies
        /// (contact group 3), as the friends panel lists them.</summary>
        void Killed(Session s, Player killer, int skillId)
        {
            Die(s, new List<PersonDieInfo> { new PersonDieInfo { id = s.Player.Id, killId = killer.Id } }, skillId);
            SendStateFlag(s);
            // On a fight map everyone there learns who struck down whom (the kill notices, ui_pvp_poptips).
            if (killer.BattleId != 0)
                foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy))
                    o.Send(new BattleBeatResponse { killPlayerId = killer.Id, killPlayerName = killer.Name, killPlayerJob = killer.Job, killPlayerSex = killer.Sex,
                        killedPlayerId = s.Player.Id, killedPlayerName = s.Player.Name, killedPlayerJob = s.Player.Job, killedPlayerSex = s.Player.Sex });
            killer.Kills.Add(s.Player.Id);
            List<long> enemies = s.Player.Groups[3].Ids;
            if (!enemies.Contains(killer.Id)) enemies.Add(killer.Id);
            SendContacts(s.Player);
        }

        static ResPersonAttributeChangeMessage HpChange(long id, int hp)
        {
            return new ResPersonAttributeChangeMessage { personId = id, ability = { new AttributeChanged { type = (int)Property_Type.Hp, value1 = hp } } };
        }

        void Die(Session s, List<PersonDieInfo> dead, int skillId)
        {
            var res = new ResPersonDieMessage { skillID = skillId };
            res.dieInfo.AddRange(dead);
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(res);
            foreach (PersonDieInfo d in dead)
            {
                MapThing t = Thing(s, d.id);
                if (t == null) continue;
                // The dead monster's DIE state to the map, as a player's (SendStateFlag): the client's AIs read it (isDead).
                var dieState = StateFlag(t.Id, true);
                foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(dieState);
                Drop(s, t);
                TaskProgress(s, Task_Detai_Type.PLAYER_KILL_MONSTER, t.ModelId);
                MonsterKilled(s, t);
            }
        }

        /// <summary>The monster hits the player back with its attack (MonsterDef att) and its skill (useSkill).</summary>
        void StrikeBack(Session s, MapThing t)
        {
            Player p = s.Player;
            int skill;
            if (!MonsterStrike(s, t, p.Id, ref p.Hp, out skill) || !p.Dead) return;
            Die(s, new List<PersonDieInfo> { new PersonDieInfo { id = p.Id, killId = t.Id } }, skill);
            SendStateFlag(s);
        }

        /// <summary>The monster strikes a target of the player's map (the player, or its bot) with its attack (MonsterDef att)
        /// and its skill (useSkill): the hit and the target's hit points to the map. False where the monster has no strike.</summary>
        bool MonsterStrike(Session s, MapThing t, long targetId, ref int hp, out int skill)
        {
            var def = Tables.Row("MonsterDef", t.ModelId);
            int att = def == null ? 0 : int.Parse(def["att"]);
            skill = 0;
            if (att <= 0 || !int.TryParse(def["useSkill"].Split(',')[0], out skill)) return false;
            int damage = Math.Min(hp, att);
            hp -= damage;
            var res = new ResCountHurtResultMessage { CasterID = t.Id, skillID = skill };
            res.hurtResult.Add(new HurtResultInfo { TargetID = targetId, hurtResult = { new HurtResult { hurtType = 1, hurtValue = damage } } });
            foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) { o.Send(res); o.Send(HpChange(targetId, hp)); }
            return true;
        }

        /// <summary>The player's state flags (Person_State bits; DIE while dead) to everyone on its map.</summary>
        void SendStateFlag(Session s)
        {
            Player p = s.Player;
            var res = StateFlag(p.Id, p.Dead);
            foreach (Session o in OnMap(p.MapId, p.Copy)) o.Send(res);
        }

        static ResPersonAttributeChangeMessage StateFlag(long id, bool dead)
        {
            return new ResPersonAttributeChangeMessage { personId = id, ability = { new AttributeChanged { type = (int)Property_Type.StateFlag, value1 = dead ? 1L << (int)Person_State.DIE : 0 } } };
        }

        /// <summary>A goods lying on a map after a kill, for its owner to pick up.</summary>
        class Loot { public long DropId, OwnerId; public int GoodsId, Count, MapId; }
        readonly Dictionary<long, Loot> m_loot = new Dictionary<long, Loot>();

        /// <summary>A kill's drop: the goods of the monster's Monster_dropDef row ("id,count;...") lie where it fell,
        /// the killer's to pick up.</summary>
        void Drop(Session s, MapThing t)
        {
            var def = Tables.Row("MonsterDef", t.ModelId);
            var drop = def == null ? null : Tables.Row("Monster_dropDef", long.Parse(def["dropId"]));
            if (drop == null) return;
            if (drop["drop_item_onbody_must_owner"] == "0") { StartRoll(s, t, drop); return; }
            var res = new DropItemListResponse { dropId = ++m_nextThing, configId = int.Parse(drop["id"]), monsterId = t.Id,
                ownerList = new DropOwnerList { dropOwner = { new DropOwner { ownerId = s.Player.Id, ownerName = s.Player.Name } } } };
            foreach (string entry in drop["reward"].Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idCount = entry.Split(',', ':', '_');
                var loot = new Loot { DropId = res.dropId, OwnerId = s.Player.Id, GoodsId = int.Parse(idCount[0]), Count = int.Parse(idCount[1]), MapId = t.MapId };
                long id = ++m_nextThing;
                m_loot[id] = loot;
                res.itemList.Add(new DropItem { id = id, defineId = loot.GoodsId, pickType = (int)DropPickType.Normal, pos = new Vector3 { x = t.X, y = t.Y, z = t.Z } });
            }
            foreach (Session o in OnMap(t.MapId, t.Copy)) o.Send(res);
        }

        /// <summary>The owner picks drops up: they go to its bag and off the ground for everyone on the map.</summary>
        [Answers(MID.DropItemPickReq)]
        void PickDrop(Session s, object req)
        {
            var res = new DropItemRemoveResponse { playerId = s.Player.Id, pickType = (int)DropPickType.Normal };
            foreach (ItemPick pick in ((DropItemPickRequest)req).itemPick)
            {
                Loot loot;
                if (!m_loot.TryGetValue(pick.itemId, out loot) || loot.OwnerId != s.Player.Id) continue;
                m_loot.Remove(pick.itemId);
                Give(s, loot.GoodsId, loot.Count, Goods_Channel.Monster_Drop);
                res.itemId.Add(pick.itemId);
            }
            if (res.itemId.Count > 0) foreach (Session o in OnMap(s.Player.MapId, s.Player.Copy)) o.Send(res);
        }
    }
}
