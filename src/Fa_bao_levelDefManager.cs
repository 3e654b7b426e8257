/*
 * Loads Fa_bao_levelDef rows from a binary stream into a dictionary keyed by m_id and answers
 * lookups by id, with Fa_bao_levelDefManagerInstance closing SingleInstance over this manager.
 * Save writes no bytes.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class Fa_bao_levelDefManagerInstance:SingleInstance<Fa_bao_levelDefManager>
{
};

public class Fa_bao_levelDefManager : ResourceBinaryFile
{
  	private Dictionary<int, Fa_bao_levelDef> m_data; 	// 数据

    public string m_fileName = "Fa_bao_levelDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public Fa_bao_levelDefManager()
	{
		m_data = new Dictionary<int, Fa_bao_levelDef>();
        m_path = "Fa_bao_levelDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public Fa_bao_levelDef GetDataByID(int id)
	{
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, Fa_bao_levelDef> data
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
			// A new object per record is needed because each one is stored in the dictionary;
			// reusing one object would leave every key pointing at the last row read.
			Fa_bao_levelDef data = new Fa_bao_levelDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
