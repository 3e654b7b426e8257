/*
 * Holds one row read from a binary stream in field order. GetKey returns m_id, which the manager
 * uses as the dictionary key.
 */
using System.IO;
using Util.SingleInstance;
using Util;

public class Exam_question_bankDef
{
	public int m_id;
	public string m_question;
	public string m_option;
	public int m_result;
	public string m_award;
	public long m_exp;

    public Exam_question_bankDef()
    {
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
	{
        m_id = reader.ReadInt32();
        m_question = reader.ReadString();
        m_option = reader.ReadString();
        m_result = reader.ReadInt32();
        m_award = reader.ReadString();
        // ReadInt64 consumes 8 bytes for the long field; reading only 4 would misalign the next
        // record.
        m_exp = reader.ReadInt64();
    }

    /// <summary>
    /// 仅获取ID
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
