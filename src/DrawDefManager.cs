/*
 * Keeps all DrawDef rows in a dictionary keyed by m_id, which Load refills from the reader's
 * current position to the stream's end.
 */
using System.IO;
using System.Collections.Generic;

public class DrawDefManagerInstance : Util.SingleInstance.SingleInstance<DrawDefManager>
{

}

///生成物,勿删除!!
public class DrawDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, DrawDef> m_data;
	
	public string m_fileName = "DrawDef";
	
	public DrawDefManager ()
	{
		m_data = new Dictionary<int, DrawDef>();
		m_path = "DrawDef";
	}
	
	public DrawDef GetDataByID (int id)
	{
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, DrawDef> data
	{
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		// Clearing first lets a second Load replace the table instead of colliding with keys left
		// from the first.
		m_data.Clear ();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			DrawDef _drawdef_ = new DrawDef ();
			_drawdef_.LoadPublicData (reader);
			// Dictionary.Add throws ArgumentException if two rows share an id, which aborts the
			// load partway.
			m_data.Add (_drawdef_.GetKey(), _drawdef_);
		}
	}
}
