/*
 * Defines a talent record read from a binary stream, along with the bonus entries parsed from its
 * m_skill_addition string. TalentAddtionList parses that string once, on first access, into
 * SkillTalentAddition objects and caches them. Later changes to m_skill_addition do not alter the
 * cached list.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One parsed bonus entry. Its fields stay zero when its source piece has fewer than three
/// comma-separated parts.
/// </summary>
public sealed class SkillTalentAddition
{
    /// <summary>
    /// -1 表示作用在所有主动技能，否则表示具体技能ID
    /// </summary>
    public int skillId;
    /// <summary>
    /// 0 - 造成伤害， 1 - 消耗
    /// </summary>
    public int type;
    /// <summary>
    /// 确定加成的参数, 加成数量
    /// </summary>
    public float effect;
}

public class SkilltalentDef
{
    /// <summary>
    /// The cache stays null until the first access of TalentAddtionList.
    /// </summary>
    private List<SkillTalentAddition> talentAddtionList;
    public int m_id = 0;
    public string m_name;
    public string m_des;
    public int m_career = 0;
    public int m_type = 0;
    public int m_position = 0;
    public int m_level = 0;
    public int m_level_max = 0;
    public int m_plevel = 0;
    public string m_condition;
    public string m_equal_order_condition;
    public int m_equal_order_position = 0;
    public string m_icon_name;
    public int m_panel_index = 0;
    public int m_trig_type = 0;
    public string m_trig_value;
    public int m_effect_type = 0;
    public int m_effect_duration = 0;
    public string m_effect_value;
    public string m_money;
    public string m_practice;
    public string m_skill_addition;

    /// <summary>
    /// Splits on ';' into entries, then splits each entry on ',' into skillId, type and effect. For
    /// example, "-1,0,0.1;1001,1,5" yields two entries: all active skills with type 0 and 0.1, and
    /// skill 1001 with type 1 and 5. A piece with fewer than three parts, such as the one produced
    /// by an empty string, still adds a zero-filled entry.
    /// </summary>
    public List<SkillTalentAddition> TalentAddtionList
    {
        get
        {
            if (talentAddtionList == null)
            {
                talentAddtionList = new List<SkillTalentAddition>();
                string[] additons = m_skill_addition.Split(';');
                foreach (var item in additons)
                {
                    string[] detail = item.Split(',');
                    SkillTalentAddition value = new SkillTalentAddition();
                    try
                    {
                        if (detail.Length >= 3)
                        {
                            value.skillId = int.Parse(detail[0]);
                            value.type = int.Parse(detail[1]);
                            value.effect = float.Parse(detail[2]);
                        }
                    }
                    catch (System.Exception)
                    {
                        // A piece that fails to parse logs the talent id before the exception is
                        // rethrown to the caller.
                        UnityEngine.Debug.Log(string.Format("检查天赋配置id = {0}", this.m_id));
                        throw;
                    }

                    talentAddtionList.Add(value);
                }               
            }
            return talentAddtionList;
        }
    }

    /// <summary>
    /// The read order must match the binary layout field for field; one misplaced read shifts every
    /// later field.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadString();
        m_des = reader.ReadString();
        m_career = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_position = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_level_max = reader.ReadInt32();
        m_plevel = reader.ReadInt32();
        m_condition = reader.ReadString();
        m_equal_order_condition = reader.ReadString();
        m_equal_order_position = reader.ReadInt32();
        m_icon_name = reader.ReadString();
        m_panel_index = reader.ReadInt32();
        m_trig_type = reader.ReadInt32();
        m_trig_value = reader.ReadString();
        m_effect_type = reader.ReadInt32();
        m_effect_duration = reader.ReadInt32();
        m_effect_value = reader.ReadString();
        m_money = reader.ReadString();
        m_practice = reader.ReadString();
        m_skill_addition = reader.ReadString();
    }
    /// <summary>
    /// The id serves as the dictionary key, so a duplicate id makes Add throw in any loader using
    /// it.
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
