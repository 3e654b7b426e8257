/*
 * Reads Equip_base_attributeDef rows until the stream ends and keeps them keyed by id. Lookups of
 * unknown ids return null.
 */
using System.IO;
using System.Collections.Generic;

public class Equip_base_attributeDefManagerInstance : Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>
{

}

///生成物,勿删除!!
public class Equip_base_attributeDefManager : Util.ResourceBinaryFile
{
	/// <summary>
	/// This stays empty until Load runs, because the constructor only allocates it.
	/// </summary>
	private Dictionary<int, Equip_base_attributeDef> m_data;
	
	public string m_fileName = "Equip_base_attributeDef";
	
	public Equip_base_attributeDefManager ()
	{
		m_data = new Dictionary<int, Equip_base_attributeDef>();
		m_path = "Equip_base_attributeDef";
	}
	
	public Equip_base_attributeDef GetDataByID (int id)
	{
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, Equip_base_attributeDef> data
	{
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		// Without this Clear, a reload would throw ArgumentException on the first id already
		// present.
		m_data.Clear ();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Equip_base_attributeDef _equip_base_attributedef_ = new Equip_base_attributeDef ();
			_equip_base_attributedef_.LoadPublicData (reader);
			// A duplicate id in the file throws here, leaving the rows read so far in the table.
			m_data.Add (_equip_base_attributedef_.GetKey(), _equip_base_attributedef_);
		}
	}
}
