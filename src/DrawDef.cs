/*
 * Holds one draw row: three Int32 values, 12 bytes, read in field order and keyed by m_id.
 */
using System.IO;

///生成物,勿删除!!
public class DrawDef
{
	public int m_id; 
	public int m_content; 
	public int m_describeid; 
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_content = reader.ReadInt32();
		m_describeid = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id; 
	}
}
