/*
 * Holds one row read from a binary stream in declaration order: two Int32s, a string, three Int32s
 * and two strings. GetKey returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionMountDef
{
	public int m_id;
	public int m_nextId;
	public string m_name;
	public int m_stars;
	public int m_exp;
	public int m_needRank;
	public string m_costs;
	public string m_attribute;

    public FashionMountDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        // m_nextId is kept as read; the loader does not look it up.
        m_nextId = reader.ReadInt32();
        m_name = reader.ReadString();
        m_stars = reader.ReadInt32();
        m_exp = reader.ReadInt32();
        m_needRank = reader.ReadInt32();
        m_costs = reader.ReadString();
        m_attribute = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
