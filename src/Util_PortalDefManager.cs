/*
 * Defines a portal record of four integers, and a manager that reads such records one after
 * another from a binary resource into a dictionary keyed by m_id. Load clears old data first, so a
 * reload replaces the contents rather than merging them. GetDataByID returns null for an unknown
 * id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class PortalDef
{
 public int m_id;
 public int m_map;
 public int m_targetMap;
 public int m_targetportal;
/// <summary>
/// Fields are read in a fixed order as four 32-bit ints, which is 16 bytes per record, and the
/// resource layout must match exactly.
/// </summary>
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_map=reader.ReadInt32();
	m_targetMap=reader.ReadInt32();
	m_targetportal=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class PortalDefManagerInstance : SingleInstance<PortalDefManager>
{
}

//@generate;

public class PortalDefManager : ResourceBinaryFile
{
    private Dictionary<int, PortalDef> m_data = new Dictionary<int, PortalDef>();
    public string m_fileName = "PortalDef";
    public PortalDefManager()
    {
        m_path = "PortalDef";
    }
    public PortalDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, PortalDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PortalDef _bean = new PortalDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
