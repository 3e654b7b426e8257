/*
 * Holds one row read from a binary stream as the id, two Int32s, two strings, an Int32, then two
 * more strings. GetKey returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class ExpRetrieveDef
{
	public int m_id;
	public int m_m_type;
	public int m_m_modelId;
	public string m_m_active;
	public string m_m_ingot;
	public int m_m_remarks;
	public string m_m_monsterId;
	public string m_m_random_award;

    public ExpRetrieveDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_m_type = reader.ReadInt32();
        m_m_modelId = reader.ReadInt32();
        m_m_active = reader.ReadString();
        m_m_ingot = reader.ReadString();
        // m_m_remarks sits between strings as an Int32, so its read must stay ReadInt32 in this
        // position.
        m_m_remarks = reader.ReadInt32();
        m_m_monsterId = reader.ReadString();
        m_m_random_award = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
