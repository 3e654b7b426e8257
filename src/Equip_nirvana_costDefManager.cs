/*
 * Indexes Equip_nirvana_costDef rows by their m_q value, reading records until the stream ends, so
 * GetDataByID takes an m_q value.
 */
using System.IO;
using System.Collections.Generic;

public class Equip_nirvana_costDefManagerInstance : Util.SingleInstance.SingleInstance<Equip_nirvana_costDefManager>
{

}

///生成物,勿删除!!
public class Equip_nirvana_costDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Equip_nirvana_costDef> m_data;
	
	public string m_fileName = "Equip_nirvana_costDef";
	
	public Equip_nirvana_costDefManager ()
	{
		m_data = new Dictionary<int, Equip_nirvana_costDef>();
		m_path = "Equip_nirvana_costDef";
	}
	
	public Equip_nirvana_costDef GetDataByID (int id)
	{
		// The argument is matched against m_q; a value with no row gives null.
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, Equip_nirvana_costDef> data
	{
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear ();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Equip_nirvana_costDef _equip_nirvana_costdef_ = new Equip_nirvana_costDef ();
			_equip_nirvana_costdef_.LoadPublicData (reader);
			// A repeated m_q throws ArgumentException here and stops loading the remaining rows.
			m_data.Add (_equip_nirvana_costdef_.GetKey(), _equip_nirvana_costdef_);
		}
	}
}
