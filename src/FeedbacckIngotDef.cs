using System.IO;
using UnityEngine;
using Util.SingleInstance;
using Util;

// 反馈元宝替换ID
/// <summary>
/// Row type whose record holds only an Int32 id, 4 bytes per record.
/// </summary>
public class FeedbacckIngotDef
{
	public int m_id; //替换元宝id

    public FeedbacckIngotDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// Each row is a single Int32, so it takes exactly 4 bytes.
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
