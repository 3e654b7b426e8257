/*
 * Loads Fashion_attr_addDef rows from a binary stream into a dictionary keyed by m_id and answers
 * lookups by id, with Fashion_attr_addDefManagerInstance closing SingleInstance over this manager.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Fashion_attr_addDefManagerInstance:SingleInstance<Fashion_attr_addDefManager>
{
};

public class Fashion_attr_addDefManager : ResourceBinaryFile
{
  	private Dictionary<int, Fashion_attr_addDef> m_data; 	// 数据

    public string m_fileName = "Fashion_attr_addDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Fashion_attr_addDefManager()
	{
		m_data = new Dictionary<int, Fashion_attr_addDef>();
        m_path = "Fashion_attr_addDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public Fashion_attr_addDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, Fashion_attr_addDef> data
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
		// With 20-byte records, a 60-byte stream yields three rows and the loop stops when
		// position reaches 60; a 65-byte stream adds those three, then throws on the fourth
		// record.
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			Fashion_attr_addDef data = new Fashion_attr_addDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
