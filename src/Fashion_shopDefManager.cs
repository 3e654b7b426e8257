/*
 * Loads Fashion_shopDef rows from a binary stream into a dictionary keyed by m_id, and serves them
 * by id or as the whole dictionary. Fashion_shopDefManagerInstance closes SingleInstance over this
 * manager.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Fashion_shopDefManagerInstance:SingleInstance<Fashion_shopDefManager>
{
};

public class Fashion_shopDefManager : ResourceBinaryFile
{
  	private Dictionary<int, Fashion_shopDef> m_data; 	// 数据

    public string m_fileName = "Fashion_shopDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Fashion_shopDefManager()
	{
		m_data = new Dictionary<int, Fashion_shopDef>();
        m_path = "Fashion_shopDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public Fashion_shopDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, Fashion_shopDef> data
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
		// An empty stream skips the loop, so Load ends with an empty table, and GetDataByID then
		// returns null for every id.
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			Fashion_shopDef data = new Fashion_shopDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
