/*
 * Loads EightDiagramsDef rows, four bytes each, into an id-keyed dictionary, and lookups return
 * null for ids that are absent.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Adds no members; everything comes from the generic base closed over EightDiagramsDefManager.
/// </summary>
public class EightDiagramsDefManagerInstance : Util.SingleInstance.SingleInstance<EightDiagramsDefManager>
{

}

///生成物,勿删除!!
public class EightDiagramsDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, EightDiagramsDef> m_data;
	
	public string m_fileName = "EightDiagramsDef";
	
	public EightDiagramsDefManager ()
	{
		m_data = new Dictionary<int, EightDiagramsDef>();
		m_path = "EightDiagramsDef";
	}
	
	public EightDiagramsDef GetDataByID (int id)
	{
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, EightDiagramsDef> data
	{
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear ();
		// A 20-byte stream yields five rows; an empty stream leaves the table empty without error.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			EightDiagramsDef _eightdiagramsdef_ = new EightDiagramsDef ();
			_eightdiagramsdef_.LoadPublicData (reader);
			m_data.Add (_eightdiagramsdef_.GetKey(), _eightdiagramsdef_);
		}
	}
}
