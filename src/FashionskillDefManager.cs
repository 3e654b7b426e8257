/*
 * Loads FashionskillDef rows from a binary stream into a dictionary keyed by m_id and serves them
 * by id, with FashionskillDefManagerInstance closing SingleInstance over this manager. Each Load
 * replaces the earlier rows.
 */
using System.Collections.Generic;
using System.IO;
using Util.SingleInstance;
using Util;

public class FashionskillDefManagerInstance:SingleInstance<FashionskillDefManager>
{
};

public class FashionskillDefManager : ResourceBinaryFile
{
  	private Dictionary<int, FashionskillDef> m_data; 	// 数据

    public string m_fileName = "FashionskillDef";

    /// <summary>
    /// 构造函数，做了基本初始化
    /// </summary>
    public FashionskillDefManager()
	{
		m_data = new Dictionary<int, FashionskillDef>();
        m_path = "FashionskillDef";
    }
	
	/// <summary>
	/// 通过ID获取对应实例，找不到返回null
	/// </summary>
	public FashionskillDef GetDataByID(int id)
	{
        // Looks the key up twice, with ContainsKey and then the indexer, and returns null when the
        // id was not in the last loaded stream.
        return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	/// <summary>
	/// 获取原始数据
	/// </summary>
	public Dictionary<int, FashionskillDef> data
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
			FashionskillDef data = new FashionskillDef();
    		data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
		}
	}
}
