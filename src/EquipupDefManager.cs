/*
 * Keeps the EquipupDef rows of one binary stream in a dictionary keyed by m_id, and
 * EquipupDefManagerInstance closes SingleInstance over this manager. Load refills the table,
 * GetDataByID returns one row or null, and data hands out the dictionary itself.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class EquipupDefManagerInstance:SingleInstance<EquipupDefManager>
{
};

public class EquipupDefManager : ResourceBinaryFile
{
  	private Dictionary<int, EquipupDef> m_data; 	// 数据

    public string m_fileName = "EquipupDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public EquipupDefManager()
	{
		m_data = new Dictionary<int, EquipupDef>();
        m_path = "EquipupDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public EquipupDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, EquipupDef> data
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
		// Loops until position equals length. An empty stream leaves the table empty, and a record
		// cut short throws from the reader.
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			EquipupDef data = new EquipupDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
