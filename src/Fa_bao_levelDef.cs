/*
 * Holds one row of five Int32s, exactly 20 bytes per record, and GetKey returns m_id for the
 * manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Fa_bao_levelDef
{
	public int m_id;
	public int m_next_id;
	public int m_need_star;
	public int m_need_exp;
	public int m_attr;

    public Fa_bao_levelDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        // m_next_id is stored as read; the loader does not check it against other rows.
        m_next_id = reader.ReadInt32();
        m_need_star = reader.ReadInt32();
        m_need_exp = reader.ReadInt32();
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
