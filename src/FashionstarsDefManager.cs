/*
 * Loads FashionstarsDef rows from a binary stream into a dictionary keyed by m_id; GetDataByID
 * returns one row or null, and data returns the dictionary itself. FashionstarsDefManagerInstance
 * closes SingleInstance over this manager.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionstarsDefManagerInstance:SingleInstance<FashionstarsDefManager>
{
};

public class FashionstarsDefManager : ResourceBinaryFile
{
  	private Dictionary<int, FashionstarsDef> m_data; 	// 数据

    public string m_fileName = "FashionstarsDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public FashionstarsDefManager()
	{
		m_data = new Dictionary<int, FashionstarsDef>();
        m_path = "FashionstarsDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public FashionstarsDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, FashionstarsDef> data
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
			// With a 3-byte m_cost, each record is 8 + 4 = 12 bytes, so a 36-byte stream loads
			// three rows.
			FashionstarsDef data = new FashionstarsDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
