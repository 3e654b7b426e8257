/*
 * Holds operation activity definitions read from a binary table. OperateActivityDefManager.Load
 * clears its dictionary, then creates OperateActivityDef objects one at a time until the stream
 * position reaches the stream length. Each object reads its own fields from the shared reader and
 * is stored under its m_id. Callers fetch one record with GetDataByID, which returns null for an
 * unknown id, or walk every record through data.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class OperateActivityDef
{
	public int m_id;
	public string m_name;
	public int m_type;
	public int m_maintype;
	public int m_uiType;
	public string m_base_type;
	public int m_login_limit;
	public int m_recharge_ingot;
	public int m_q_need_level;
	public string m_reward;
	public string m_randomreward;
	public string m_other;
	public string m_link;
	public string m_banner_icon;
	public string m_banner_info;
	public string m_banner_myinfo;
	public string m_item_title;
	public string m_ui_date;
	public int m_recharge;
	public int m_priority;
	
	/// <summary>
	/// Reads 20 fields: 9 Int32 values and 11 length-prefixed strings. The two recharge fields sit
	/// far apart, m_recharge_ingot early and m_recharge near the end, so each must stay at its own
	/// position in the sequence.
	/// </summary>
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_name = reader.ReadString();
		m_type = reader.ReadInt32();
		m_maintype = reader.ReadInt32();
		m_uiType = reader.ReadInt32();
		m_base_type = reader.ReadString();
		m_login_limit = reader.ReadInt32();
		m_recharge_ingot = reader.ReadInt32();
		m_q_need_level = reader.ReadInt32();
		m_reward = reader.ReadString();
		m_randomreward = reader.ReadString();
		m_other = reader.ReadString();
		m_link = reader.ReadString();
		m_banner_icon = reader.ReadString();
		m_banner_info = reader.ReadString();
		m_banner_myinfo = reader.ReadString();
		m_item_title = reader.ReadString();
		m_ui_date = reader.ReadString();
		m_recharge = reader.ReadInt32();
		m_priority = reader.ReadInt32();
	}
	
	public int GetKey()
	{
		return m_id;
	}
}
public class OperateActivityDefManagerInstance : Util.SingleInstance.SingleInstance<OperateActivityDefManager> {}
public class OperateActivityDefManager : ResourceBinaryFile
{
	private Dictionary<int, OperateActivityDef> m_data = null;

	public string m_fileName = "OperateActivityDef";
	
	public OperateActivityDefManager()
	{
		m_data = new Dictionary<int, OperateActivityDef>();
		m_path = "OperateActivityDef";
	}
	
	public OperateActivityDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	
	public Dictionary<int, OperateActivityDef> data { get { return m_data; } }
	protected override void Save(BinaryWriter writer)
	{
	}
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			OperateActivityDef info = new OperateActivityDef();
			info.LoadPublicData(reader);
			// A repeated m_id makes Dictionary.Add throw, leaving the table holding only the
			// records added before it.
			m_data.Add (info.GetKey(), info);
		}
	}
}
