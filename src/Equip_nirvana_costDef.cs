/*
 * One nirvana cost row: three Int32 values, then two length-prefixed strings. GetKey returns m_q.
 */
using System.IO;

///生成物,勿删除!!
public class Equip_nirvana_costDef
{
	public int m_q; 
	public int m_equip_level_floor; 
	public int m_equip_level_up; 
	public string m_cost_currency; 
	public string m_cost_stuff; 
	public void LoadPublicData(BinaryReader reader)
	{
		m_q = reader.ReadInt32();
		m_equip_level_floor = reader.ReadInt32();
		m_equip_level_up = reader.ReadInt32();
		m_cost_currency = reader.ReadString();
		m_cost_stuff = reader.ReadString();
	}
	/// <summary>
	/// The manager keys rows by this value, so each m_q may appear in only one row.
	/// </summary>
	public int GetKey()
	{
		return m_q; 
	}
}
