/*
 * Loads skill records keyed by a combined id and level, and builds two lazy lookups from them. One
 * maps career, sex and hotkey position to a default skill. The other lists skills that may not go
 * in auto slots, parsed from global setting 56. Each cache is built on first use and never
 * rebuilt, so it reflects m_data as it was at that moment. The class also tests a skill's target
 * type and whether a character state blocks casting.
 */
using System.Collections.Generic;
using System.IO;
using Util;
using Util.SingleInstance;
using Game;
using ProtoMessage;

public class SkillDefManager : ResourceBinaryFile
{
    //游戏默认技能<职业性别，(技能位置， 技能配置)>
    private Dictionary<int, SkillDef> skillDefForLockSkill;

    //禁止放在自动战斗位置的技能
    private List<int> autoSkillForbidden;

    private Dictionary<int, SkillDef> m_data;

    public string m_fileName = "SkillDef";

    public SkillDefManager()
    {
        m_data = new Dictionary<int, SkillDef>();
        m_path = "SkillDef";
    }

    /// <param name="id">config</param>
    /// <param name="level">技能等级</param>
    /// <returns></returns>
    public SkillDef GetDataByID(int id, int level)
    {
        if (level == 0)
            level = 1;
        int key = id * 100 + level;
        return m_data.ContainsKey(key) ? m_data[key] : null;
    }
    /// <summary>
    /// The first call probes every wx 1–5, seq 1–2 and pos1 2–9, using the raw key
    /// wx*1000000+seq*100000+pos1*1000+101. For example, 2, 1, 3 gives 2103101. Each skill found is
    /// stored under wx*1000+seq*100+m_hotkey, and the first skill for a hotkey wins. The lookup
    /// then uses career*1000+sex*100+pos, so career and sex values line up with wx and seq.
    /// </summary>
    public SkillDef GetDataByInitPos(ProtoMessage.Career_Type career, ProtoMessage.Sex_Type sex, int pos)
    {
        if (skillDefForLockSkill == null)
        {
            skillDefForLockSkill = new Dictionary<int, SkillDef>();
            for (int wx = 1; wx <= 5; wx++)
            {
                for (int seq = 1; seq <= 2; seq++)
                {
                    for (int pos1 = 2; pos1 <= 9; pos1++)
                    {
                        int targetID = wx * 1000000 + seq * 100000 + pos1 * 1000 + 101;
                        SkillDef data = GetDataByID(targetID);
                        if (data == null)
                        {
                            // The log shows the career and sex from the current call, not the loop
                            // values being probed.
                            UnityEngine.Debug.Log(string.Format("未初始化的技能，检查技能表ID{0}, Career_Type " + (int)career + "Sex_Type " + (int)sex, targetID));
                            continue;
                        }
                        int territoryKey = wx * 1000 + seq * 100 + data.m_hotkey;
                        if (!skillDefForLockSkill.ContainsKey(territoryKey))
                        {
                            skillDefForLockSkill.Add(territoryKey, data);
                        }
                    }
                }
            }
        }
        int key = (int)career * 1000 + (int)sex * 100 + pos;
        return skillDefForLockSkill.ContainsKey(key) ? skillDefForLockSkill[key] : null;
    }

    /// <summary>
    /// Expects an already combined career*1000+sex*100+pos key. It returns null until the other
    /// overload has built the cache.
    /// </summary>
    public SkillDef GetDataByInitPos(int targetId)
    {
        if (skillDefForLockSkill != null && skillDefForLockSkill.ContainsKey(targetId))
        {
            return skillDefForLockSkill[targetId];
        }
        return null;
    }

    /// <summary>
    /// The first call parses global setting 56 as comma-separated integers and skips pieces that
    /// are not numbers. If the setting is absent, the list stays empty and is not retried.
    /// </summary>
    public bool IsAutoSkillForbidden(int skillId)
    {
        if (autoSkillForbidden == null)
        {
            autoSkillForbidden = new List<int>();
            GlobalDef def = SingleInstance<GlobalDefManager>.instance.GetDataByID(56);
            if (def != null)
            {
                string[] skillIds = def.m_value.Split(',');
                foreach (string id in skillIds)
                {
                    int tmpId;
                    if (int.TryParse(id, out tmpId))
                    {
                        autoSkillForbidden.Add(tmpId);
                    }
                }
            }
        }

        return autoSkillForbidden.Contains(skillId);
    }

    /// <summary>
    /// Checks the level-1 record: unknown skills and skills with m_targetType 2 report false, and
    /// every other skill reports true.
    /// </summary>
    public bool IsHealthSkill(int skillId)
    {
        SkillDef def = GetDataByID(skillId, 1);
        if (def == null)
            return false;
        if (def.m_targetType == 2)
            return false;

        return true;
    }

    /// <summary>
    /// 是否满足施法条件
    /// </summary>
    /// <param name="skill"></param>
    /// <param name="state">禁止施法时才返回 false</param>
    /// <returns></returns>
    public bool CheckSkillEnable(int skill, Game.CharacterStateFlag state)
    {
        SkillDef def = GetDataByID(skill, 1);
        if (def == null)
            return true;
        int[] stateLimits;
        if (Helper.JsonStrToArray(def.m__fightStateLimitSkill, out stateLimits))
        {
            foreach (var l in stateLimits)
            {
                if (state[l])
                    return false;
            }
        }
        else
        {
            return true;
        }
        return true;
    }











    /// <summary>
    /// Expects the raw combined key (id*100+level), not a bare skill id.
    /// </summary>
    public SkillDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }


    public Dictionary<int, SkillDef> data
    {
        get { return m_data; }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    /// <summary>
    /// Clears, then reads records until the end of the stream; a repeated combined key makes Add
    /// throw.
    /// </summary>
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        //数据存放在配置文件SkillDef中
        while (reader.BaseStream.Length != reader.BaseStream.Position)//Length 获取流的长度，以字节为单位。
        {
            SkillDef svd = new SkillDef();
            svd.LoadPublicData(reader);
            m_data.Add(svd.GetKey(), svd);
        }
    }
}
