/*
 * Declares Pet_star_upDef, a record read from a binary stream and keyed by m_id, plus a
 * SingleInstance holder for Pet_star_upDefManager.
 */
using UnityEngine;
using System.IO;
using Util;

public class Pet_star_upDef
{
	public int m_id;
	public int m_next_id;
	public int m_model_id;
	public int m_star;
	public int m_hp;
	public int m_phy_attack;
	public int m_magic_attack;
	public int m_phy_defence;
	public int m_magic_defence;
	public string m_costs;
	
	/// <summary>
	/// Reads nine Int32 values (36 bytes), then the length-prefixed m_costs string. m_magic_attack
	/// is read before m_phy_defence, and that order must be kept.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_next_id = reader.ReadInt32();
		m_model_id = reader.ReadInt32();
		m_star = reader.ReadInt32();
		m_hp = reader.ReadInt32();
		m_phy_attack = reader.ReadInt32();
		m_magic_attack = reader.ReadInt32();
		m_phy_defence = reader.ReadInt32();
		m_magic_defence = reader.ReadInt32();
		m_costs = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class Pet_star_upDefManagerInstance : Util.SingleInstance.SingleInstance<Pet_star_upDefManager> {}
