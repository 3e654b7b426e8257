/*
 * Holds one row read from a binary stream as eight Int32s, two length-prefixed strings, then one
 * Int32. GetKey returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Fashion_shopDef
{
	public int m_id;
	public int m_level;
	public int m_tili;
	public int m_neili;
	public int m_naili;
	public int m_zhili;
	public int m_yili;
	public int m_speed;
	public string m_costCurrency;
	public string m_costItem;
	public int m_exp;

    public Fashion_shopDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_tili = reader.ReadInt32();
        m_neili = reader.ReadInt32();
        m_naili = reader.ReadInt32();
        m_zhili = reader.ReadInt32();
        m_yili = reader.ReadInt32();
        m_speed = reader.ReadInt32();
        // The nine Int32s take 36 bytes, and two 3-byte strings add 2 × 4, giving a 44-byte
        // record.
        m_costCurrency = reader.ReadString();
        m_costItem = reader.ReadString();
        m_exp = reader.ReadInt32();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
