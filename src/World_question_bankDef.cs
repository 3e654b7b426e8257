/*
 * Reads one record as an int id, two length-prefixed strings and two ints, in the order the file
 * stores them. GetKey returns m_id.
 */
using UnityEngine;
using System.IO;

public class World_question_bankDef
{
        public int m_id;
	public string m_question;
	public string m_option;
	public int m_result;
	public int m_rewardID;



	#region public
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_question = reader.ReadString();
		m_option = reader.ReadString();
		m_result = reader.ReadInt32();
		m_rewardID = reader.ReadInt32();
	}

	public int GetKey()
	{
		return m_id;
	}

	#endregion
} 
