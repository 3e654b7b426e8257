/*
 * Holds one table row. LoadPublicData fills the public fields from a binary stream in declaration
 * order, and GetKey returns m_id, which the manager uses as its dictionary key.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class EquipupDef
{
	public int m_id;
	public int m_level;
	public int m_attack;
	public int m_defence;
	public int m_magic_attack;
	public int m_magic_defence;
	public int m_hp;
	public int m_additive;
	public string m_gold;
	public string m_stone;
	public string m_exp_up;
	public int m_expmax;

    public EquipupDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_attack = reader.ReadInt32();
        m_defence = reader.ReadInt32();
        m_magic_attack = reader.ReadInt32();
        m_magic_defence = reader.ReadInt32();
        m_hp = reader.ReadInt32();
        m_additive = reader.ReadInt32();
        // Strings are length-prefixed, so records vary in size. The nine Int32s give 36 bytes, and
        // three 3-byte strings add 3 × 4 more, for 48 bytes in all.
        m_gold = reader.ReadString();
        m_stone = reader.ReadString();
        m_exp_up = reader.ReadString();
        m_expmax = reader.ReadInt32();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
