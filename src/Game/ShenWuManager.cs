/*
 * Holds god weapon slot data keyed by position and sends the upgrade requests for it over
 * TCPConnection. A full info reply rebuilds the dictionary, while the single-slot reply and the
 * level, star and skill replies patch it, and those patch handlers skip positions that are not
 * stored. GetEquipItems builds a sorted list of bag items to choose from and hides units that are
 * already picked. GetStarImageName maps a star count to an image name string.
 */
using System.Collections.Generic;
using ProtoBuf;
using Util.Network;
using ProtoMessage;
using Util;
using System.Linq;
using Game;

namespace Game
{
    public class ShenWuManager : BaseManager<ShenWuManager>
    {
        /// <summary>
        /// Keyed by GodPosInfo.pos. It is created in Init, so every method that reads it needs Init
        /// to have run first.
        /// </summary>
        public Dictionary<int, GodPosInfo> dicShenWus;
        /// <summary>
        /// 获取神武位置信息
        /// </summary>
        public GodPosInfo GetGodPosInfo(int pos)
        {
            // Returns null for an unknown position instead of throwing.
            if (dicShenWus.ContainsKey(pos)) return dicShenWus[pos];
            return null;
        }
        /// <summary>
        /// 接收神武信息
        /// </summary>
        public void ReceiveGodWeaponInfo(List<GodPosInfo> list)
        {
            // Full replacement: positions missing from the list are dropped, and for a duplicate
            // pos the later item wins.
            dicShenWus.Clear();
            foreach (var item in list)
            {
                if (dicShenWus.ContainsKey(item.pos))
                {
                    dicShenWus[item.pos] = item;
                }
                else
                {
                    dicShenWus.Add(item.pos, item);
                }
            }
        }

        /// <summary>
        /// Single-slot overload that inserts or replaces one position and leaves the others
        /// unchanged.
        /// </summary>
        public void ReceiveGodWeaponInfo(GodPosInfo godPosInfo)
        {
            if (dicShenWus.ContainsKey(godPosInfo.pos))
            {
                dicShenWus[godPosInfo.pos] = godPosInfo;
            }
            else
            {
                dicShenWus.Add(godPosInfo.pos, godPosInfo);
            }
        }

        /// <summary>
        /// 请求升级
        /// </summary>
        public void ReqGodWeaponUpLevel(int pos, List<long> idsList)
        {
            GodUpLevelRequest message = new GodUpLevelRequest();
            message.pos = pos;
            // The ids are appended to the message's list as given, duplicates included.
            message.idsList.AddRange(idsList);
            TCPConnection.instance.Send(MID.GodUpLevelReq, message);
        }

        /// <summary>
        /// 接收升级返回
        /// </summary>
        public void ReceiveGodWeaponUpLevel(GodUpLevelResponse response)
        {
            // A reply for an unknown position is ignored. Only levelId changes on the stored
            // entry.
            if (dicShenWus.ContainsKey(response.pos))
                dicShenWus[response.pos].levelId = response.levelId;
        }

        /// <summary>
        /// 请求进阶
        /// </summary>
        public void ReqGodWeaponUpStar(int pos)
        {
            GodUpStarRequest message = new GodUpStarRequest();
            message.pos = pos;
            TCPConnection.instance.Send(MID.GodUpStarReq, message);
        }

        /// <summary>
        /// 接收进阶返回
        /// </summary>
        public void ReceiveGodWeaponUpStar(GodUpStarResponse response)
        {
            // Only starId is updated, and the slot's other fields stay as they were.
            if (dicShenWus.ContainsKey(response.pos))
                dicShenWus[response.pos].starId = response.starId;
        }
        
        /// <summary>
        /// 请求技能升级
        /// </summary>
        public void ReqGodWeaponSkillUp(int pos,int skillId)
        {
            GodSkillUpRequest message = new GodSkillUpRequest();
            message.pos = pos;
            message.skillId = skillId;
            TCPConnection.instance.Send(MID.GodSkillUpReq, message);
        }

        /// <summary>
        /// 请求技能升级返回
        /// </summary>
        public void ReceiveGodWeaponSkillUp(GodSkillUpResponse response)
        {
            if(dicShenWus.ContainsKey(response.pos))
            {
                // The slot's info list is emptied and then holds only the returned entry, so any
                // earlier entries are gone after a skill upgrade.
                dicShenWus[response.pos].info.Clear();
                dicShenWus[response.pos].info.Add(response.info);
            }
        }
        public override void Init()
        {
            dicShenWus = new Dictionary<int, GodPosInfo>();
        }

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }
        /// <summary>
        /// 获取可选择的装备列表
        /// </summary>
        public List<Item> GetEquipItems(List<Item> useItemsId)
        {
            // Starts from the Bag-type items in slot 0 as ItemBagPack returns them, then sorts
            // that list in place.
            List<Item> result = BaseManager<ItemBagPack>.Instance.FindItemBySlot(Bag_Type.Bag, 0);
            //排序方式：职业，品质，等级，战斗力，绑定
            int career = (int)MainCharacterBase.instance.mInfo.m_career;
            result.Sort((Item x, Item y) =>
            {
                // Items whose career differs from the player's come first; other careers are
                // ordered by career value.
                if ((x.m_defInfo.m_career != career) != (y.m_defInfo.m_career != career))
                    return x.m_defInfo.m_career != career ? -1 : 1;
                if (x.m_defInfo.m_career != y.m_defInfo.m_career) return x.m_defInfo.m_career.CompareTo(y.m_defInfo.m_career);
                // Remaining ties go by quality, use level and FightUtils fight value, each
                // ascending. Last, bound items come before unbound ones, and an equal bind state
                // compares as equal.
                if (x.m_defInfo.m_quality.CompareTo(y.m_defInfo.m_quality) != 0)
                    return x.m_defInfo.m_quality.CompareTo(y.m_defInfo.m_quality);
                if (x.m_defInfo.m_uselevel.CompareTo(y.m_defInfo.m_uselevel) != 0)
                    return x.m_defInfo.m_uselevel.CompareTo(y.m_defInfo.m_uselevel);
                int xFight = FightUtils.Instance.GetFight(x);
                int yFight = FightUtils.Instance.GetFight(y);
                if (xFight != yFight) return xFight < yFight ? -1 : 1;
                if (x.bind == y.bind) return 0;
                if (x.bind) return -1;
                return 1;
            });
            // Each item in useItemsId hides one unit. A stack with no unit left is removed, and a
            // larger stack is listed as a copy with fewer units, so the bag's own Item keeps its count.
            for (int i = result.Count - 1; i >= 0; i--)
            {
                // Matching uses ID, so an ID that appears twice in useItemsId hides two units.
                int used = useItemsId.Count(x => x.ID == result[i].ID);
                if (used > 0)
                {
                    // Example: a stack of 5 picked twice is listed as 3, and a stack of 2 picked
                    // twice is removed.
                    if (result[i].number <= used) result.RemoveAt(i);
                    else result[i] = new Item(result[i].itemAttribute) { number = result[i].number - used };
                }
            }


            return result;
        }
        /// <summary>
        /// 获取星级名称
        /// </summary>
        public string GetStarImageName(int star)
        {
            // Star values 0 through 7 each map to their own name. Any other value, negative or
            // above 7, falls back to the star-0 name.
            string result = "zhuan_ling";
            switch (star)
            {
                case 0:
                    result = "zhuan_ling";
                    break;
                case 1:
                    result = "zhuan_yi";
                    break;
                case 2:
                    result = "zhuan_er";
                    break;
                case 3:
                    result = "zhuan_san";
                    break;
                case 4:
                    result = "zhuan_si";
                    break;
                case 5:
                    result = "zhuan_wu";
                    break;
                case 6:
                    result = "zhuan_liu";
                    break;
                case 7:
                    result = "zhuan_qi";
                    break;
            }
            return result;
        }
    }
}
