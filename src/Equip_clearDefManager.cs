/*
 * Loads Equip_clearDef rows into a dictionary keyed by id, reading from the reader's current
 * position until the stream's length is reached.
 */
using System.IO;
using System.Collections.Generic;

public class Equip_clearDefManagerInstance : Util.SingleInstance.SingleInstance<Equip_clearDefManager>
{

}

///生成物,勿删除!!
public class Equip_clearDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Equip_clearDef> m_data;
	
	public string m_fileName = "Equip_clearDef";
	
	public Equip_clearDefManager ()
	{
		m_data = new Dictionary<int, Equip_clearDef>();
		m_path = "Equip_clearDef";
	}
	
	public Equip_clearDef GetDataByID (int id)
	{
		// For an id with no row this returns null instead of throwing KeyNotFoundException.
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, Equip_clearDef> data
	{
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear ();
		// The loop compares Length with Position, so the stream must support both, as a file or
		// memory stream does.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Equip_clearDef _equip_cleardef_ = new Equip_clearDef ();
			_equip_cleardef_.LoadPublicData (reader);
			m_data.Add (_equip_cleardef_.GetKey(), _equip_cleardef_);
		}
	}
}
