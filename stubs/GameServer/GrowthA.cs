// Stand-in game server: the answers of the character-growth jobs 5-9 (character sheet, skills and talents, realm and
// cultivation path, five-element spirits, xiuyuan essence), each built from the request and the player's state kept
// here. Costs are taken from the goods of Goods.cs; the client's own checks refuse what it can tell is short.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class Player
    {
        // Job 5: the worn gear by slot (null until the character first enters: then it wears its career's level-1
        // weapon), the head frames it owns (a new character owns the first) and the one it shows (its icon).
        public Dictionary<EquipPart, ItemAttribute> Worn;
        public readonly List<int> HeadFrames = new List<int>();
        public string HeadFrame = string.Empty;
    }

    public partial class World
    {
        // ---- Job 5: character sheet ----

        /// <summary>The worn gear and the head frame in the player's info (World.Select); a new character is dressed first.</summary>
        void FillGrowth(object attr, Player p)
        {
            if (p.Worn == null)
            {
                p.Worn = new Dictionary<EquipPart, ItemAttribute>();
                var weapon = Tables.Rows("GoodsDef").FirstOrDefault(r => r["type"] == "1" && r["subType"] == "0" && r["uselevel"] == "1" && r["career"] == p.Job.ToString());
                if (weapon != null)
                    p.Worn[EquipPart.Weapon] = new ItemAttribute { id = ++m_nextItem, modelId = int.Parse(weapon["id"]), count = 1, playerId = p.Id, equipmentAttr = new EquipmentAttr() };
                var frame = Tables.Rows("HeadborderDef").FirstOrDefault();
                if (frame != null) p.HeadFrames.Add(int.Parse(frame["id"]));
            }
            var a = (PlayerAttribute)attr;
            a.headFrame = p.HeadFrame;
            foreach (var w in p.Worn)
                a.equipment.Add(new Equipment { itemId = w.Value.id, playerId = p.Id, modelId = w.Value.modelId, equipPosType = w.Key, equipmentAttr = w.Value.equipmentAttr });
        }

        /// <summary>Type 1 wears a bag item in its goods' slot (what was worn there goes back to the bag); type 2 takes
        /// a worn item off into the bag.</summary>
        [Answers(MID.EquipmentChangeReq)]
        void EquipmentChange(Session s, object req)
        {
            var r = (EquipmentChangeRequest)req;
            Player p = s.Player;
            List<ItemAttribute> bag = p.Bags[Bag_Type.Bag];
            if (r.type == 1)
            {
                ItemAttribute item = bag.FirstOrDefault(i => i.id == r.EquipID);
                var def = item == null ? null : Tables.Row("GoodsDef", item.modelId);
                if (def == null || def["type"] != "1") return;
                var slot = (EquipPart)int.Parse(def["subType"]);
                ItemAttribute old;
                p.Worn.TryGetValue(slot, out old);
                s.Send(new EquipmentChangeResponse { Status = old == null ? 1 : 2, EquipID = item.id, EquipPosType = slot, isBind = item.bind, fromTips = r.fromTips });
                p.Worn[slot] = item;
                bag.Remove(item);
                var removed = new BackPackRemoveResponse { bagType = Bag_Type.Bag };
                removed.GoodIDList.Add(item.id);
                s.Send(removed);
                if (old != null) ToBag(s, old);
            }
            else if (r.type == 2)
            {
                var worn = p.Worn.FirstOrDefault(w => w.Value.id == r.EquipID);
                if (worn.Value == null) return;
                p.Worn.Remove(worn.Key);
                s.Send(new EquipmentChangeResponse { Status = 3, EquipID = worn.Value.id, EquipPosType = worn.Key });
                ToBag(s, worn.Value);
            }
        }

        void ToBag(Session s, ItemAttribute item)
        {
            s.Player.Bags[Bag_Type.Bag].Add(item);
            var res = new BackPackAddResponse { bagType = Bag_Type.Bag, playerId = s.Player.Id };
            res.GoodList.Add(item);
            s.Send(res);
        }

        /// <summary>The player's new name (status 1), unless another character on the server has it (status 0).</summary>
        [Answers(MID.GoodsNameChangeReq)]
        void NameChange(Session s, object req)
        {
            var r = (GoodsNameChangeRequest)req;
            var res = new GoodsNameChangeResponse { type = r.type, name = r.name, petId = r.petId };
            bool taken = m_accounts.Values.Any(a => a.Players.Any(p => p.Name == r.name && p.ServerId == s.ServerId));
            if (r.type == NameChange_Type.PLAYER_NAME && r.name.Length > 0 && !taken)
            {
                s.Player.Name = r.name;
                res.status = 1;
            }
            s.Send(res);
        }

        [Answers(MID.ReqHeadFrameList)]
        void HeadFrameList(Session s, object req)
        {
            var res = new ResHeadFrameListMessage();
            res.headFrameID.AddRange(s.Player.HeadFrames);
            s.Send(res);
        }

        /// <summary>Shows an owned frame, named by its icon.</summary>
        [Answers(MID.ReqHeadFrameChange)]
        void HeadFrameChange(Session s, object req)
        {
            var r = (ReqHeadFrameChangeMessage)req;
            if (!s.Player.HeadFrames.Any(id => Tables.Row("HeadborderDef", id)["icon"] == r.headFrame)) return;
            s.Player.HeadFrame = r.headFrame;
            s.Send(new ResHeadFrameChangeMessage { type = r.type, headFrame = r.headFrame });
        }
    }
}
