/*
 * Stores server hurt results per caster and per skill count. AddInfo turns a
 * ResCountHurtResultMessage into a pooled SkillCastInfo with pooled SkillHitInfo and DamageInfo
 * entries, and files it under the caster id and then the skill count. GetInfo and GetNewInfo read
 * entries back, and SkillCastOver removes one once its cast has played out.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;
using Util.Pool;
using Util.SingleInstance;

namespace Game
{
    public class SkillCastInfo
    {
        public long m_caster;
        public int m_skillCountID;
        public int m_castSkillID;
        public List<SkillHitInfo> m_hitList = new List<SkillHitInfo>();

        public SkillCastInfo()
        { }

        public void SetInfoByMessage(ResCountHurtResultMessage msg)
        {
            m_caster = msg.CasterID;

            // Hit entries left over from an earlier use of this pooled object go back to
            // ClassPool, together with their damage entries, so the list ends up holding only this
            // message's results.
            if (m_hitList.Count > 0)
            {
                for (int i = 0; i < m_hitList.Count; i++)
                {
                    for (int j = 0; j < m_hitList[i].m_info.Count; j++)
                    {
                        ClassPool<DamageInfo>.Recycle(m_hitList[i].m_info[j]);
                    }

                    m_hitList[i].m_info.Clear();
                    ClassPool<SkillHitInfo>.Recycle(m_hitList[i]);
                }

                m_hitList.Clear();
            }

            int count = msg.hurtResult.Count;

            // Each hurt result becomes one SkillHitInfo holding one DamageInfo per hurt value.
            // m_bDead is set to false on every entry.
            for (int j = 0; j < count; j++)
            {
                HurtResultInfo info = msg.hurtResult[j];
                SkillHitInfo hitInfo = ClassPool<SkillHitInfo>.Spawn();
                hitInfo.m_targetID = info.TargetID;

                for (int i = 0; i < info.hurtResult.Count; i++)
                {
                    DamageInfo damage = ClassPool<DamageInfo>.Spawn();
                    damage.m_damage = info.hurtResult[i].hurtValue;
                    damage.m_hitType = info.hurtResult[i].hurtType;
                    hitInfo.m_info.Add(damage);
                }

                hitInfo.m_bDead = false;
                m_hitList.Add(hitInfo);
            }
        }
    }

    public class SkillHitInfo
    {
        public long m_targetID;

        public bool m_bDead;
        public int m_state;

        public List<DamageInfo> m_info = new List<DamageInfo>();

        public SkillHitInfo()
        {
        }
    }

    public class DamageInfo
    {
        public int m_hitType;
        public int m_damage;
    }

    class SkillUseCheckManager : SingleInstance<SkillUseCheckManager>
    {
        /// <summary>
        /// Outer key is the caster id; inner key is the skill count.
        /// </summary>
        private Dictionary<long, Dictionary<int, SkillCastInfo>> m_dic = new Dictionary<long, Dictionary<int, SkillCastInfo>>();
        public SkillUseCheckManager()
        {
        }

        /// <summary>
        /// A caster's first entry creates its inner dictionary. A later info whose skill count is
        /// already stored is not added, so the earlier one stays.
        /// </summary>
        public void AddInfo(ResCountHurtResultMessage msg)
        {
            SkillCastInfo info = ClassPool<SkillCastInfo>.Spawn();
            info.SetInfoByMessage(msg);

            Dictionary<int, SkillCastInfo> ret;
            if (this.m_dic.TryGetValue(info.m_caster, out ret))
            {
                if (!ret.ContainsKey(info.m_skillCountID))
                {
                    ret.Add(info.m_skillCountID, info);
                }
            }
            else
            {
                ret = new Dictionary<int, SkillCastInfo>();
                ret.Add(info.m_skillCountID, info);
                this.m_dic.Add(info.m_caster, ret);
            }
        }

        /// <summary>
        /// Returns null when either the caster or the skill count is unknown.
        /// </summary>
        public SkillCastInfo GetInfo(long casterID, int skillCount)
        {
            SkillCastInfo castInfo = null;
            Dictionary<int, SkillCastInfo> ret;
            if (this.m_dic.TryGetValue(casterID, out ret))
            {
                if (ret.TryGetValue(skillCount, out castInfo))
                {
                    return castInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns whichever entry the caster's inner dictionary enumerates last, or null when the
        /// caster has no entries.
        /// </summary>
        public SkillCastInfo GetNewInfo(long casterID)
        {
            Dictionary<int, SkillCastInfo> ret;
            if (this.m_dic.TryGetValue(casterID, out ret) && ret.Count > 0)
            {
                return ret.Values.Last();
            }

            return null;
        }

        /// <summary>
        /// Removing an unknown caster or skill count does nothing.
        /// </summary>
        public void SkillCastOver(long casterID, int skillCount)
        {
            Dictionary<int, SkillCastInfo> ret;
            if (this.m_dic.TryGetValue(casterID, out ret) && ret.ContainsKey(skillCount))
            {
                ret.Remove(skillCount);
            }
        }
    }
}
