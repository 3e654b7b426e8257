/*
 * Defines a recharge record, and a manager that reads such records in sequence from a binary
 * resource into a dictionary keyed by m_id, clearing earlier data first. GetDataByID returns null
 * for missing ids.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class RechargeDef
{
 public int m_id;
 public string m_getCount;
 public int m_type;
 public float m_price;
 public string m_icon;
 public string m_firstGiveCount;
 public string m_lastGiveCount;
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_getCount=reader.ReadString();
	m_type=reader.ReadInt32();
	// m_price is read as a 4-byte IEEE float, unlike the ints and length-prefixed strings around
	// it, so the resource must store it in that format at this position.
	m_price=reader.ReadSingle();
	m_icon=reader.ReadString();
	m_firstGiveCount=reader.ReadString();
	m_lastGiveCount=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class RechargeDefManagerInstance : SingleInstance<RechargeDefManager>
{
}

//@generate;

public class RechargeDefManager : ResourceBinaryFile
{
    private Dictionary<int, RechargeDef> m_data = new Dictionary<int, RechargeDef>();
    public string m_fileName = "RechargeDef";
    public RechargeDefManager()
    {
        m_path = "RechargeDef";
    }
    public RechargeDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, RechargeDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            RechargeDef _bean = new RechargeDef();
			_bean.LoadPublicData(reader);
            // Ids must be unique, because Add throws on a repeat.
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
