/*
 * Defines a ranking record, and a manager that rebuilds a dictionary keyed by id from a binary
 * resource each time Load runs. Records are read in sequence, each parsing four ints, three
 * strings and a final int. GetDataByID gives null for ids that were not loaded.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class RankingDef
{
 public int m_id;
 public int m_type;
 public int m_sub_type;
 public int m_tab_type;
 public string m_type_name;
 public string m_type_name2;
 public string m_label;
 public int m_show_type;
/// <summary>
/// The read order must match the resource byte for byte; swapping any two reads would misalign
/// every later field and record.
/// </summary>
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_type=reader.ReadInt32();
	m_sub_type=reader.ReadInt32();
	m_tab_type=reader.ReadInt32();
	m_type_name=reader.ReadString();
	m_type_name2=reader.ReadString();
	m_label=reader.ReadString();
	m_show_type=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class RankingDefManagerInstance : SingleInstance<RankingDefManager>
{
}

//@generate;

public class RankingDefManager : ResourceBinaryFile
{
    private Dictionary<int, RankingDef> m_data = new Dictionary<int, RankingDef>();
    public string m_fileName = "RankingDef";
    public RankingDefManager()
    {
        m_path = "RankingDef";
    }
    public RankingDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    /// <summary>
    /// Returns the stored dictionary itself, so changes made by callers show up in GetDataByID.
    /// </summary>
    public Dictionary<int, RankingDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            RankingDef _bean = new RankingDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
