/*
 * Holds one row read from a binary stream as an Int32 id followed by seven length-prefixed
 * strings. GetKey returns that id for the manager's dictionary.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Fa_bao_transformDef
{
	public int m_id;
	public string m_cost;
	public string m_meshName;
	public string m_icon;
	public string m_name;
	public string m_transform_ability;
	public string m_pos;
	public string m_uiModelPos;

    public Fa_bao_transformDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        // Only the id has a fixed offset; each string's prefix must be read to find where the next
        // field starts.
        m_cost = reader.ReadString();
        m_meshName = reader.ReadString();
        m_icon = reader.ReadString();
        m_name = reader.ReadString();
        m_transform_ability = reader.ReadString();
        m_pos = reader.ReadString();
        m_uiModelPos = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
