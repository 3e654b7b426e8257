/*
 * Defines a ranking award record, and a manager that loads such records from a binary resource
 * into a dictionary keyed by m_id. Load empties the dictionary and then reads records until the
 * stream is used up. GetDataByID returns the matching record, or null.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class Ranking_awardDef
{
 public int m_id;
 public int m_sub_type;
 public int m_tab_type;
 public int m_tab_sub_type;
 public string m_award_goods;
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_sub_type=reader.ReadInt32();
	m_tab_type=reader.ReadInt32();
	m_tab_sub_type=reader.ReadInt32();
	// BinaryReader reads the string with a length prefix, so m_award_goods can be any length and
	// takes up its own prefix bytes in the record.
	m_award_goods=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class Ranking_awardDefManagerInstance : SingleInstance<Ranking_awardDefManager>
{
}

//@generate;

public class Ranking_awardDefManager : ResourceBinaryFile
{
    private Dictionary<int, Ranking_awardDef> m_data = new Dictionary<int, Ranking_awardDef>();
    public string m_fileName = "Ranking_awardDef";
    public Ranking_awardDefManager()
    {
        m_path = "Ranking_awardDef";
    }
    public Ranking_awardDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Ranking_awardDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Ranking_awardDef _bean = new Ranking_awardDef();
			_bean.LoadPublicData(reader);
            // A duplicate id throws ArgumentException and stops the load partway.
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
