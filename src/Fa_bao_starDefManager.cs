/*
 * Loads Fa_bao_starDef rows from a binary stream into a dictionary keyed by m_id; GetDataByID
 * returns one row or null, and data returns the dictionary itself. Fa_bao_starDefManagerInstance
 * closes SingleInstance over this manager.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Fa_bao_starDefManagerInstance:SingleInstance<Fa_bao_starDefManager>
{
};

public class Fa_bao_starDefManager : ResourceBinaryFile
{
  	private Dictionary<int, Fa_bao_starDef> m_data; 	// 数据

    public string m_fileName = "Fa_bao_starDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Fa_bao_starDefManager()
	{
		m_data = new Dictionary<int, Fa_bao_starDef>();
        m_path = "Fa_bao_starDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public Fa_bao_starDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, Fa_bao_starDef> data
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
		// Clearing first lets a repeated Load replace the rows; without it, Add would throw on the
		// first id already present.
		m_data.Clear();
		while(reader.BaseStream.Length!=reader.BaseStream.Position)
		{
			Fa_bao_starDef data = new Fa_bao_starDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
