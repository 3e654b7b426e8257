/*
 * Loads Battle_flag_box_awardDef records from a binary stream into an id-keyed dictionary and
 * serves lookups; the Instance class adds no members and only names this manager as
 * SingleInstance's type argument.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class Battle_flag_box_awardDefManagerInstance : SingleInstance<Battle_flag_box_awardDefManager>
{ }

public class Battle_flag_box_awardDefManager : ResourceBinaryFile
{
    private Dictionary<int, Battle_flag_box_awardDef> m_data;
    public string m_fileName = "Battle_flag_box_awardDef";

    public Battle_flag_box_awardDefManager()
    {
        m_data = new Dictionary<int, Battle_flag_box_awardDef>();
        m_path = "Battle_flag_box_awardDef";
    }

    public Battle_flag_box_awardDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Battle_flag_box_awardDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        // Clearing first means a second load replaces the table rather than merging into it.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Battle_flag_box_awardDef data = new Battle_flag_box_awardDef();
            data.LoadPublicData(reader);
            // Entries are keyed by GetKey, which returns m_id; a repeated id throws
            // ArgumentException.
            m_data.Add(data.GetKey(), data);
        }
    }
}
