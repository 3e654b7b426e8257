/*
 * Turns a binary stream of Equip_nirvana_attributeDef rows into an id-keyed dictionary. Load fills
 * it, and GetDataByID and data read it.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Has no members of its own; it only closes the generic base over
/// Equip_nirvana_attributeDefManager.
/// </summary>
public class Equip_nirvana_attributeDefManagerInstance : Util.SingleInstance.SingleInstance<Equip_nirvana_attributeDefManager>
{

}

///生成物,勿删除!!
public class Equip_nirvana_attributeDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Equip_nirvana_attributeDef> m_data;
	
	public string m_fileName = "Equip_nirvana_attributeDef";
	
	public Equip_nirvana_attributeDefManager ()
	{
		m_data = new Dictionary<int, Equip_nirvana_attributeDef>();
		m_path = "Equip_nirvana_attributeDef";
	}
	
	public Equip_nirvana_attributeDef GetDataByID (int id)
	{
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, Equip_nirvana_attributeDef> data
	{
		// The same dictionary object is returned every time, and the next Load clears and refills
		// it in place, so references callers hold see the refill.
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
			Equip_nirvana_attributeDef _equip_nirvana_attributedef_ = new Equip_nirvana_attributeDef ();
			_equip_nirvana_attributedef_.LoadPublicData (reader);
			m_data.Add (_equip_nirvana_attributedef_.GetKey(), _equip_nirvana_attributedef_);
		}
	}
}
