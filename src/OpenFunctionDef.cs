/*
 * Defines OpenFunctionDef, one record of function-unlock data read from a binary stream, and a
 * SingleInstance holder for OpenFunctionDefManager.
 */
using UnityEngine;
using System.IO;
using Util;

public class OpenFunctionDef
{
	public int m_id;
	public int m_taskID;
	public int m_unLockLevel;
	public string m_name;
	public string m_position;
	public string m_iconName;
	public int m_functionType;
	public float m_delay;
	
	/// <summary>
	/// Reads three Int32 values, three length-prefixed strings, one Int32 and one float, in exactly
	/// that order.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_taskID = reader.ReadInt32();
		m_unLockLevel = reader.ReadInt32();
		m_name = reader.ReadString();
		m_position = reader.ReadString();
		m_iconName = reader.ReadString();
		m_functionType = reader.ReadInt32();
		m_delay = reader.ReadSingle();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class OpenFunctionDefManagerInstance : Util.SingleInstance.SingleInstance<OpenFunctionDefManager> {}
