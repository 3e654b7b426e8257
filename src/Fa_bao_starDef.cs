/*
 * Holds one row read from a binary stream as four Int32s then two length-prefixed strings. GetKey
 * returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Fa_bao_starDef
{
	public int m_id;
	public int m_star;
	public int m_next_id;
	public int m_need_level;
	public string m_star_ability_percent;
	public string m_costs;

    public Fa_bao_starDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_star = reader.ReadInt32();
        m_next_id = reader.ReadInt32();
        m_need_level = reader.ReadInt32();
        // The two strings end the record, so the next record starts right after the last byte of
        // m_costs.
        m_star_ability_percent = reader.ReadString();
        m_costs = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
