/*
 * Holds one row of 24 fields read from a binary stream, with twelve Int32s and twelve
 * length-prefixed strings interleaved in declaration order. GetKey returns m_id, which
 * FashionDefManager uses as its dictionary key.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionDef
{
	public int m_id;
	public string m_cost;
	public int m_itemType;
	public string m_meshName;
	public int m_animation_index;
	public int m_sex;
	public int m_career;
	public int m_exp;
	public int m_isHuanHua;
	public int m_starsId;
	public string m_icon;
	public int m_slotIndex;
	public string m_color;
	/// <summary>
	/// m_name is an Int32, unlike the string fields around it, and is read with ReadInt32.
	/// </summary>
	public int m_name;
	public string m_attr_spd;
	public string m_attr_fight;
	public string m_effect_equip;
	public string m_effect_unequip;
	public string m_position;
	public int m_period_type;
	public int m_period_time;
	public string m_sound;
	public string m_moveSound;
	public string m_post;

    public FashionDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        // The twelve Int32s take 48 bytes; if every string were 3 bytes long, each costing one
        // prefix byte, the record would be 48 + 12 × 4 = 96 bytes. Changing any read call's type
        // or position misreads every later field.
        m_id = reader.ReadInt32();
        m_cost = reader.ReadString();
        m_itemType = reader.ReadInt32();
        m_meshName = reader.ReadString();
        m_animation_index = reader.ReadInt32();
        m_sex = reader.ReadInt32();
        m_career = reader.ReadInt32();
        m_exp = reader.ReadInt32();
        m_isHuanHua = reader.ReadInt32();
        m_starsId = reader.ReadInt32();
        m_icon = reader.ReadString();
        m_slotIndex = reader.ReadInt32();
        m_color = reader.ReadString();
        m_name = reader.ReadInt32();
        m_attr_spd = reader.ReadString();
        m_attr_fight = reader.ReadString();
        m_effect_equip = reader.ReadString();
        m_effect_unequip = reader.ReadString();
        m_position = reader.ReadString();
        m_period_type = reader.ReadInt32();
        m_period_time = reader.ReadInt32();
        m_sound = reader.ReadString();
        m_moveSound = reader.ReadString();
        m_post = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
