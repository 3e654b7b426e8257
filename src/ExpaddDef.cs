/*
 * Holds one fixed-size row of four Int32s and a float read from a binary stream. GetKey returns
 * m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class ExpaddDef
{
	public int m_id;
	public int m_serverLevel;
	public int m_minLevel;
	public int m_maxLevel;
	public float m_expAdd;

    public ExpaddDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_serverLevel = reader.ReadInt32();
        m_minLevel = reader.ReadInt32();
        m_maxLevel = reader.ReadInt32();
        // ReadSingle takes 4 bytes, so every record is 4 × 4 + 4 = 20 bytes.
        m_expAdd = reader.ReadSingle();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
