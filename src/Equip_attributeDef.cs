/*
 * One equipment attribute row: an Int32 id, then five length-prefixed strings read in declaration
 * order. The stat values stay as raw text and are not parsed here.
 */
using System.IO;

///生成物,勿删除!!
public class Equip_attributeDef
{
	public int m_id; 
	public string m_phy_attack; 
	public string m_phy_defense; 
	public string m_magic_attack; 
	public string m_magic_defense; 
	public string m_hp; 
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_phy_attack = reader.ReadString();
		m_phy_defense = reader.ReadString();
		m_magic_attack = reader.ReadString();
		m_magic_defense = reader.ReadString();
		m_hp = reader.ReadString();
	}
	public int GetKey()
	{
		return m_id; 
	}
}
