/*
 * Loads FashionDef rows from a binary stream into a dictionary keyed by m_id and serves them by
 * id, with FashionDefManagerInstance closing SingleInstance over this manager. Load clears earlier
 * rows before reading.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionDefManagerInstance:SingleInstance<FashionDefManager>
{
};

public class FashionDefManager : ResourceBinaryFile
{
  	private Dictionary<int, FashionDef> m_data; 	// 数据

    public string m_fileName = "FashionDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public FashionDefManager()
	{
		m_data = new Dictionary<int, FashionDef>();
        m_path = "FashionDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public FashionDef GetDataByID(int id)
	{
        // Returns null for an id that was not loaded, so callers must check the result before
        // reading its fields; for example, GetDataByID(0) gives null unless some row has id 0.
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, FashionDef> data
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
			FashionDef data = new FashionDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
