using UnityEngine;
using System.IO;

/// <summary>
/// Reads one record as an int id and four length-prefixed strings, in the order the file stores
/// them. GetKey returns m_id as the dictionary key.
/// </summary>
public class XiuXianBigBattleTargetDef
    {
        public int m_id;
	public string m_condition;
	public string m_reward;
	public string m_name;
	public string m_function;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_condition = reader.ReadString();
		m_reward = reader.ReadString();
		m_name = reader.ReadString();
		m_function = reader.ReadString();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
