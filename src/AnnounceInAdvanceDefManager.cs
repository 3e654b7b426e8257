/*
 * Loads a binary table of AnnounceInAdvanceDef records into a dictionary keyed by id and serves
 * lookups from it; the Instance class adds no members and only names this manager as
 * SingleInstance's type argument.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class AnnounceInAdvanceDefManagerInstance : SingleInstance<AnnounceInAdvanceDefManager>
{ }

public class AnnounceInAdvanceDefManager : ResourceBinaryFile
{
    private Dictionary<int, AnnounceInAdvanceDef> m_data;
    public string m_fileName = "AnnounceInAdvanceDef";

    public AnnounceInAdvanceDefManager()
    {
        m_data = new Dictionary<int, AnnounceInAdvanceDef>();
        m_path = "AnnounceInAdvanceDef";
    }

    public AnnounceInAdvanceDef GetDataByID(int id)
    {
        // Returns null, not an exception, for an id that was never loaded.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, AnnounceInAdvanceDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        // Reads records back to back until the position reaches the stream length; with 28-byte
        // records a 56-byte stream yields two entries, and a trailing partial record makes
        // ReadInt32 throw EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            AnnounceInAdvanceDef data = new AnnounceInAdvanceDef();
            data.LoadPublicData(reader);
            m_data.Add(data.GetKey(), data);
        }
    }
}
