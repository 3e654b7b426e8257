/*
 * Fills an id-keyed dictionary with 8-byte Award_doubleDef records from a binary stream and serves
 * lookups; the Instance class only passes this manager to SingleInstance.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class Award_doubleDefManagerInstance : SingleInstance<Award_doubleDefManager>
{ }

public class Award_doubleDefManager : ResourceBinaryFile
{
    private Dictionary<int, Award_doubleDef> m_data;
    public string m_fileName = "Award_doubleDef";

    public Award_doubleDefManager()
    {
        m_data = new Dictionary<int, Award_doubleDef>();
        m_path = "Award_doubleDef";
    }

    public Award_doubleDef GetDataByID(int id)
    {
        // Missing ids yield null, so callers must check before reading fields.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Award_doubleDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        // A 16-byte stream gives two records; loading again first clears the previous entries.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Award_doubleDef data = new Award_doubleDef();
            data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
        }
    }
}
