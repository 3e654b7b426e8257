/*
 * Loads FashionMountDef rows from a binary stream into a dictionary keyed by m_id and serves them
 * by id, with FashionMountDefManagerInstance closing SingleInstance over this manager. Until Load
 * runs, the dictionary is empty.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionMountDefManagerInstance:SingleInstance<FashionMountDefManager>
{
};

public class FashionMountDefManager : ResourceBinaryFile
{
  	private Dictionary<int, FashionMountDef> m_data; 	// 数据

    public string m_fileName = "FashionMountDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public FashionMountDefManager()
	{
		m_data = new Dictionary<int, FashionMountDef>();
        m_path = "FashionMountDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public FashionMountDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, FashionMountDef> data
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
		// Each pass reads one whole record; a stream that ends inside a record throws from the
		// reader and leaves the rows already added.
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			FashionMountDef data = new FashionMountDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
