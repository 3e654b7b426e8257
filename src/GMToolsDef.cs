/*
 * Reads one GM-tool row: an Int32 id, then three length-prefixed strings, so row length varies.
 * GetKey returns m_id as the dictionary key.
 */
using System.IO;
using UnityEngine;
using Util;

// GM工具
public class GMToolsDef
{
	public int m_id; //ID
	public string m_cmd; //GM点命令
	public string m_demo; //GM点demo
	public string m_args_desc; //参数描述

	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_cmd = reader.ReadString(); //GM点命令
		m_demo = reader.ReadString(); //GM点demo
		m_args_desc = reader.ReadString(); //参数描述
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
