/*
 * Holds one row read from a binary stream as five Int32s, three length-prefixed strings, then two
 * Int32s. GetKey returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionRankDef
{
	public int m_id;
	public int m_rank;
	public int m_next_id;
	public int m_type;
	public int m_need_level;
	public string m_skillNum;
	public string m_skillBaseAttribute;
	public string m_attribute_percent;
	public int m_itemNum;
	public int m_fashionId;

    public FashionRankDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_rank = reader.ReadInt32();
        m_next_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_need_level = reader.ReadInt32();
        // m_skillNum is read as a string, not a number. The seven Int32s total 28 bytes, and the
        // three strings add their prefixes and bytes.
        m_skillNum = reader.ReadString();
        m_skillBaseAttribute = reader.ReadString();
        m_attribute_percent = reader.ReadString();
        m_itemNum = reader.ReadInt32();
        m_fashionId = reader.ReadInt32();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
