/*
 * Loads ExpaddDef rows from a binary stream into a dictionary keyed by m_id, and returns them by
 * id or as the whole dictionary. ExpaddDefManagerInstance closes SingleInstance over this manager.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class ExpaddDefManagerInstance:SingleInstance<ExpaddDefManager>
{
};

public class ExpaddDefManager : ResourceBinaryFile
{
  	private Dictionary<int, ExpaddDef> m_data; 	// 数据

    public string m_fileName = "ExpaddDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public ExpaddDefManager()
	{
		m_data = new Dictionary<int, ExpaddDef>();
        m_path = "ExpaddDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public ExpaddDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, ExpaddDef> data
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
		// Records are 20 bytes each, so a 50-byte stream yields two rows and then throws
		// EndOfStreamException partway through the 10 bytes left.
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			ExpaddDef data = new ExpaddDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
