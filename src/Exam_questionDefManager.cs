/*
 * Loads every Exam_questionDef row of a binary stream into a dictionary keyed by m_id and serves
 * lookups by that id, with Exam_questionDefManagerInstance closing SingleInstance over this
 * manager. Each Load call discards the previous rows first.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Exam_questionDefManagerInstance:SingleInstance<Exam_questionDefManager>
{
};

public class Exam_questionDefManager : ResourceBinaryFile
{
  	private Dictionary<int, Exam_questionDef> m_data; 	// 数据

    public string m_fileName = "Exam_questionDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Exam_questionDefManager()
	{
		m_data = new Dictionary<int, Exam_questionDef>();
        m_path = "Exam_questionDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public Exam_questionDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, Exam_questionDef> data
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
		// Reading Length needs a stream that can report it, as seekable streams do; on a stream
		// that cannot, Length throws NotSupportedException.
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			Exam_questionDef data = new Exam_questionDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
