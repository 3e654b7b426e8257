/*
 * Loads FashionItemConsumeDef rows from a binary stream into a dictionary keyed by m_id, answers
 * lookups by id and exposes the dictionary. FashionItemConsumeDefManagerInstance closes
 * SingleInstance over this manager, and Save writes no bytes.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionItemConsumeDefManagerInstance:SingleInstance<FashionItemConsumeDefManager>
{
};

public class FashionItemConsumeDefManager : ResourceBinaryFile
{
  	private Dictionary<int, FashionItemConsumeDef> m_data; 	// 数据

    public string m_fileName = "FashionItemConsumeDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public FashionItemConsumeDefManager()
	{
		m_data = new Dictionary<int, FashionItemConsumeDef>();
        m_path = "FashionItemConsumeDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public FashionItemConsumeDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, FashionItemConsumeDef> data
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
			FashionItemConsumeDef data = new FashionItemConsumeDef();
    		data.LoadPublicData(reader);
            // Two records with the same id make Add throw ArgumentException; rows read before that
            // stay in the dictionary, and the rest of the stream is not read.
            m_data.Add(data.GetKey(), data);
		}
	}
}
