/*
 * Holds one row read from a binary stream as five Int32s followed by one length-prefixed string.
 * GetKey returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionItemConsumeDef
{
	public int m_id;
	public int m_type;
	public int m_subType;
	public int m_itemId;
	public int m_exp;
	public string m_baseAttribute;

    public FashionItemConsumeDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        // The five Int32s take 20 bytes, so with a 3-byte m_baseAttribute a record is 24 bytes.
        m_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_subType = reader.ReadInt32();
        m_itemId = reader.ReadInt32();
        m_exp = reader.ReadInt32();
        m_baseAttribute = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
