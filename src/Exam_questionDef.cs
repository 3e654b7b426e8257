/*
 * Holds one row read as Int32, Int32, then a length-prefixed string, and GetKey returns m_id for
 * the manager's dictionary; the read order must match the stream.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Exam_questionDef
{
	public int m_id;
	public int m_provincial_question_num;
	public string m_npc;

    public Exam_questionDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_provincial_question_num = reader.ReadInt32();
        m_npc = reader.ReadString();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
