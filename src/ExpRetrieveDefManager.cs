/*
 * Fills a dictionary with ExpRetrieveDef rows from a binary stream, keyed by m_id, and serves them
 * by id, with ExpRetrieveDefManagerInstance closing SingleInstance over the manager. Load must run
 * before any lookup finds a row.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class ExpRetrieveDefManagerInstance:SingleInstance<ExpRetrieveDefManager>
{
};

public class ExpRetrieveDefManager : ResourceBinaryFile
{
  	private Dictionary<int, ExpRetrieveDef> m_data; 	// 数据

    public string m_fileName = "ExpRetrieveDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public ExpRetrieveDefManager()
	{
		m_data = new Dictionary<int, ExpRetrieveDef>();
        m_path = "ExpRetrieveDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public ExpRetrieveDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, ExpRetrieveDef> data
	{
		get{
			// Returns the live dictionary, not a copy, so caller edits show up in GetDataByID and
			// are wiped by the next Load.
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
			ExpRetrieveDef data = new ExpRetrieveDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
