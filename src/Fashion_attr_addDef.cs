/*
 * Holds one row of five Int32s read from a binary stream, a fixed 20 bytes, and GetKey returns
 * m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Fashion_attr_addDef
{
	public int m_id;
	public int m_type;
	public int m_start;
	public int m_end;
	public int m_attr;

    public Fashion_attr_addDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        // m_start and m_end are stored as read; the loader does not compare them.
        m_start = reader.ReadInt32();
        m_end = reader.ReadInt32();
        m_attr = reader.ReadInt32();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
