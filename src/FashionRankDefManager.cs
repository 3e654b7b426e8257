/*
 * Loads FashionRankDef rows from a binary stream into a dictionary keyed by m_id; GetDataByID
 * returns a row or null, and data returns the dictionary itself. FashionRankDefManagerInstance
 * closes SingleInstance over this manager.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionRankDefManagerInstance:SingleInstance<FashionRankDefManager>
{
};

public class FashionRankDefManager : ResourceBinaryFile
{
  	private Dictionary<int, FashionRankDef> m_data; 	// 数据

    public string m_fileName = "FashionRankDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public FashionRankDefManager()
	{
		m_data = new Dictionary<int, FashionRankDef>();
        m_path = "FashionRankDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public FashionRankDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, FashionRankDef> data
	{
		// Callers get the same dictionary object the manager fills, so a Load after they fetched
		// it empties and refills what they hold.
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
			FashionRankDef data = new FashionRankDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
