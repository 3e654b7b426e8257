using System.IO;
using UnityEngine;
using Util;

// 获取途径基础
public class GetwaysDef
{
	public int m_id; //途径ID
	public string m_name; //名称
	public string m_iconName; //图标名
	public string m_openArgs; //打开面板所需参数

	/// <summary>
	/// One Int32 and three strings; m_openArgs stays unparsed text here.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32(); //途径ID
		m_name = reader.ReadString(); //名称
		m_iconName = reader.ReadString(); //图标名
		m_openArgs = reader.ReadString(); //打开面板所需参数
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
