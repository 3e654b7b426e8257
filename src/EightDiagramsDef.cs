/*
 * One row holding just its Int32 id, which is also its key.
 */
using System.IO;

///生成物,勿删除!!
public class EightDiagramsDef
{
	public int m_id; 
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id; 
	}
}
