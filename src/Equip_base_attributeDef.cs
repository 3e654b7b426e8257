/*
 * One base-attribute row: an Int32 id, then twelve length-prefixed strings, then an Int32 score,
 * keyed by m_id.
 */
using System.IO;

///生成物,勿删除!!
public class Equip_base_attributeDef
{
	public int m_id; 
	public string m_hp; 
	public string m_phy_attack; 
	public string m_magic_attack; 
	public string m_phy_defence; 
	public string m_magic_defence; 
	public string m_hit; 
	public string m_dodge; 
	public string m_crit; 
	public string m_resist; 
	public string m_hurt_add; 
	public string m_clear_currency; 
	public string m_clear_stuff; 
	/// <summary>
	/// The score is read last, after all twelve strings, so its four bytes follow the final string
	/// in each record.
	/// </summary>
	public int m_score; 
	public void LoadPublicData(BinaryReader reader)
	{
		// Field order here must match the file exactly; swapping any two reads misaligns this row
		// and every row after it.
		m_id = reader.ReadInt32();
		m_hp = reader.ReadString();
		m_phy_attack = reader.ReadString();
		m_magic_attack = reader.ReadString();
		m_phy_defence = reader.ReadString();
		m_magic_defence = reader.ReadString();
		m_hit = reader.ReadString();
		m_dodge = reader.ReadString();
		m_crit = reader.ReadString();
		m_resist = reader.ReadString();
		m_hurt_add = reader.ReadString();
		m_clear_currency = reader.ReadString();
		m_clear_stuff = reader.ReadString();
		m_score = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id; 
	}
}
