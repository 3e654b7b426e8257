/*
 * Holds one row read from a binary stream as two Int32s and three length-prefixed strings. GetKey
 * returns m_id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionskillDef
{
	public int m_id;
	public int m_fashion_type;
	public string m_skill_name;
	public string m_introduce;
	public string m_icon;

    public FashionskillDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_fashion_type = reader.ReadInt32();
        // The three strings follow the 8 bytes of Int32s, so their offsets depend on each prefix.
        m_skill_name = reader.ReadString();
        m_introduce = reader.ReadString();
        m_icon = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
