/*
 * Loads fixed-size AttributeDef records from a binary stream into an id-keyed dictionary and
 * serves lookups; the Instance class only names this manager as SingleInstance's type argument.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class AttributeDefManagerInstance : SingleInstance<AttributeDefManager>
{ }

public class AttributeDefManager : ResourceBinaryFile
{
    private Dictionary<int, AttributeDef> m_data;
    public string m_fileName = "AttributeDef";

    public AttributeDefManager()
    {
        m_data = new Dictionary<int, AttributeDef>();
        m_path = "AttributeDef";
    }

    public AttributeDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, AttributeDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        // At 24 bytes a record, a 72-byte stream gives three entries; a stream length not
        // divisible by 24 ends in EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            AttributeDef data = new AttributeDef();
            data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
        }
    }
}
