/*
 * Defines a ranking tab record, and a manager that reads these records one after another from a
 * binary resource into a dictionary keyed by id. An empty resource leaves the dictionary empty,
 * and GetDataByID returns null for any id that is not present.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class Ranking_tab_typeDef
{
 public int m_id;
 public int m_type;
 public int m_sub_type;
 public string m_type_name;
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_type=reader.ReadInt32();
	m_sub_type=reader.ReadInt32();
	m_type_name=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class Ranking_tab_typeDefManagerInstance : SingleInstance<Ranking_tab_typeDefManager>
{
}

//@generate;

public class Ranking_tab_typeDefManager : ResourceBinaryFile
{
    private Dictionary<int, Ranking_tab_typeDef> m_data = new Dictionary<int, Ranking_tab_typeDef>();
    public string m_fileName = "Ranking_tab_typeDef";
    /// <summary>
    /// Sets the inherited m_path to the resource name; m_fileName holds the same text.
    /// </summary>
    public Ranking_tab_typeDefManager()
    {
        m_path = "Ranking_tab_typeDef";
    }
    /// <summary>
    /// Checks ContainsKey before indexing, so a missing id yields null instead of a
    /// KeyNotFoundException.
    /// </summary>
    public Ranking_tab_typeDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Ranking_tab_typeDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Ranking_tab_typeDef _bean = new Ranking_tab_typeDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
