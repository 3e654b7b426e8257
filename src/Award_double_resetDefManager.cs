/*
 * Reads Award_double_resetDef records from a binary stream into an id-keyed dictionary and serves
 * lookups; the Instance class only names this manager as SingleInstance's type argument.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class Award_double_resetDefManagerInstance : SingleInstance<Award_double_resetDefManager>
{ }

public class Award_double_resetDefManager : ResourceBinaryFile
{
    private Dictionary<int, Award_double_resetDef> m_data;
    public string m_fileName = "Award_double_resetDef";

    public Award_double_resetDefManager()
    {
        m_data = new Dictionary<int, Award_double_resetDef>();
        m_path = "Award_double_resetDef";
    }

    public Award_double_resetDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Award_double_resetDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        // Stops only when the position equals the length exactly; since each record ends in a
        // variable-length string, the record count is not known until the stream is consumed.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Award_double_resetDef data = new Award_double_resetDef();
            data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
        }
    }
}
