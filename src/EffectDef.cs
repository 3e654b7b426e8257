/*
 * One effect row: an Int32 id followed by a length-prefixed string.
 */
using System.IO;

///生成物,勿删除!!
public class EffectDef
{
	public int m_id; 
	public string m_res; 
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_res = reader.ReadString();
	}
	public int GetKey()
	{
		return m_id; 
	}
}
