/*
 * Reads EffectDef rows back to back until the stream ends and indexes them by id for GetDataByID
 * and the data property.
 */
using System.IO;
using System.Collections.Generic;

public class EffectDefManagerInstance : Util.SingleInstance.SingleInstance<EffectDefManager>
{

}

///生成物,勿删除!!
public class EffectDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, EffectDef> m_data;
	
	public string m_fileName = "EffectDef";
	
	public EffectDefManager ()
	{
		m_data = new Dictionary<int, EffectDef>();
		m_path = "EffectDef";
	}
	
	public EffectDef GetDataByID (int id)
	{
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, EffectDef> data
	{
		// This returns the live dictionary, so any caller's edits change what GetDataByID returns.
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear ();
		// The string makes row lengths vary, so reaching the stream's length is the only stop
		// condition.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			EffectDef _effectdef_ = new EffectDef ();
			_effectdef_.LoadPublicData (reader);
			m_data.Add (_effectdef_.GetKey(), _effectdef_);
		}
	}
}
