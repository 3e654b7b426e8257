/*
 * Fills an id-keyed table of Equip_attributeDef rows from a binary stream and exposes it either by
 * single lookup or as the whole dictionary.
 */
using System.IO;
using System.Collections.Generic;

public class Equip_attributeDefManagerInstance : Util.SingleInstance.SingleInstance<Equip_attributeDefManager>
{

}

///生成物,勿删除!!
public class Equip_attributeDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Equip_attributeDef> m_data;
	
	public string m_fileName = "Equip_attributeDef";
	
	public Equip_attributeDefManager ()
	{
		m_data = new Dictionary<int, Equip_attributeDef>();
		m_path = "Equip_attributeDef";
	}
	
	public Equip_attributeDef GetDataByID (int id)
	{
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, Equip_attributeDef> data
	{
		get { return m_data; }
	}
	/// <summary>
	/// Save writes nothing, so this manager only ever reads its table.
	/// </summary>
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear ();
		// Reading stops exactly at the stream's end. A row cut short by that end makes ReadString
		// or ReadInt32 throw.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Equip_attributeDef _equip_attributedef_ = new Equip_attributeDef ();
			_equip_attributedef_.LoadPublicData (reader);
			m_data.Add (_equip_attributedef_.GetKey(), _equip_attributedef_);
		}
	}
}
