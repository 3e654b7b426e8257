/*
 * Loads all Exam_question_bankDef rows of a binary stream into a dictionary keyed by m_id, with
 * Exam_question_bankDefManagerInstance closing SingleInstance over this manager. GetDataByID and
 * data only see rows from the last Load, and Save writes no bytes.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Exam_question_bankDefManagerInstance:SingleInstance<Exam_question_bankDefManager>
{
};

public class Exam_question_bankDefManager : ResourceBinaryFile
{
  	private Dictionary<int, Exam_question_bankDef> m_data; 	// 数据

    public string m_fileName = "Exam_question_bankDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Exam_question_bankDefManager()
	{
		m_data = new Dictionary<int, Exam_question_bankDef>();
        m_path = "Exam_question_bankDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public Exam_question_bankDef GetDataByID(int id)
	{
        // ContainsKey and then the indexer look the key up twice. An id that is not present,
        // including any id asked for before Load, gives null.
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, Exam_question_bankDef> data
	{
		get{
			return m_data;
		}
	}
	
	/// <summary>
	/// 保存
	/// </summary>
	protected override void Save(BinaryWriter writer)
	{
	}
	
	/// <summary>
	/// 加载
	/// </summary>
	/// <param name="reader"></param>
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			Exam_question_bankDef data = new Exam_question_bankDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
