/*
 * Declares PetDef, the record for one pet definition, and a SingleInstance holder for
 * PetDefManager. LoadPublicData fills every field from the reader in one fixed sequence, and
 * GetKey returns m_id for use as a dictionary key.
 */
using UnityEngine;
using System.IO;
using Util;

public class PetDef
{
	public int m_id;
	public int m_quality;
	public string m_name;
	public string m_iconName;
	public string m_modeName;
	public string m_followSelfModeName;
	public string m__radiusAnd_Angle;
	public float m_distanceMax;
	public string m_skillGroup;
	public string m_activeSkills;
	public string m_passiveSkills;
	public string m_activeSkillGroup;
	public int m_grow_up;
	public int m_rebornTime;
	public float m_speed;
	public int m_hp;
	public int m_phy_attack;
	public int m_phy_defense;
	public int m_magic_attack;
	public int m_magic_defense;
	public float m_attenuation_rate;
	public float m_hp_rate;
	public float m_phy_attack_rate;
	public float m_phy_defense_rate;
	public float m_magic_attack_rate;
	public float m_magic_defense_rate;
	public float m_crit_multiply;
	public float m_crit;
	public float m_resist;
	public float m_hit;
	public float m_dodge;
	public string m_desc;
	public string m_wash_consume;
	public string m_fragmentNum;
	public string m_tujianSkill;
	
	/// <summary>
	/// Reads 35 fields: 9 Int32 values, 13 four-byte floats and 13 length-prefixed strings,
	/// interleaved. For example, the float m_distanceMax lies between the strings
	/// m__radiusAnd_Angle and m_skillGroup, so it must keep its ReadSingle there or every later
	/// field shifts. Skill list strings such as m_activeSkills are stored as read, with no
	/// splitting here.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_quality = reader.ReadInt32();
		m_name = reader.ReadString();
		m_iconName = reader.ReadString();
		m_modeName = reader.ReadString();
		m_followSelfModeName = reader.ReadString();
		m__radiusAnd_Angle = reader.ReadString();
		m_distanceMax = reader.ReadSingle();
		m_skillGroup = reader.ReadString();
		m_activeSkills = reader.ReadString();
		m_passiveSkills = reader.ReadString();
		m_activeSkillGroup = reader.ReadString();
		m_grow_up = reader.ReadInt32();
		m_rebornTime = reader.ReadInt32();
		m_speed = reader.ReadSingle();
		m_hp = reader.ReadInt32();
		m_phy_attack = reader.ReadInt32();
		m_phy_defense = reader.ReadInt32();
		m_magic_attack = reader.ReadInt32();
		m_magic_defense = reader.ReadInt32();
		m_attenuation_rate = reader.ReadSingle();
		m_hp_rate = reader.ReadSingle();
		m_phy_attack_rate = reader.ReadSingle();
		m_phy_defense_rate = reader.ReadSingle();
		m_magic_attack_rate = reader.ReadSingle();
		m_magic_defense_rate = reader.ReadSingle();
		m_crit_multiply = reader.ReadSingle();
		m_crit = reader.ReadSingle();
		m_resist = reader.ReadSingle();
		m_hit = reader.ReadSingle();
		m_dodge = reader.ReadSingle();
		m_desc = reader.ReadString();
		m_wash_consume = reader.ReadString();
		m_fragmentNum = reader.ReadString();
		m_tujianSkill = reader.ReadString();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class PetDefManagerInstance : Util.SingleInstance.SingleInstance<PetDefManager> {}
