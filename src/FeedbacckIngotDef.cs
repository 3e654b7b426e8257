using System.IO;
using Util.SingleInstance;
using Util;

/// <summary>
/// Row type whose record holds only an Int32 id, 4 bytes per record.
/// </summary>
public class FeedbacckIngotDef
{
	public int m_id;

    public FeedbacckIngotDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        // The id is used as the row key.
        return m_id;
    }
}
