/*
 * Holds one row read from a binary stream as two Int32s and a length-prefixed string. GetKey
 * returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionstarsDef
{
	public int m_id;
	public int m_maxStarsNum;
	public string m_cost;

    public FashionstarsDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_maxStarsNum = reader.ReadInt32();
        m_cost = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
