/*
 * Builds an id-keyed dictionary of Arena_awardDef records from a binary stream and answers
 * lookups; the Instance class adds nothing beyond naming this manager as SingleInstance's type
 * argument.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class Arena_awardDefManagerInstance : SingleInstance<Arena_awardDefManager>
{ }

public class Arena_awardDefManager : ResourceBinaryFile
{
    private Dictionary<int, Arena_awardDef> m_data;
    public string m_fileName = "Arena_awardDef";

    public Arena_awardDefManager()
    {
        m_data = new Dictionary<int, Arena_awardDef>();
        m_path = "Arena_awardDef";
    }

    public Arena_awardDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Arena_awardDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        // Clearing first makes a repeated load replace, not merge with, the previous table.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Arena_awardDef data = new Arena_awardDef();
            data.LoadPublicData(reader);
            // A duplicate id makes Dictionary.Add throw ArgumentException, ending the load
            // partway.
            m_data.Add(data.GetKey(), data);
        }
    }
}
