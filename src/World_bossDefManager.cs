/*
 * Reads World_bossDef records from a binary stream into a dictionary keyed by m_id and answers
 * lookups from it. The empty wrapper class binds this manager to
 * Util.SingleInstance.SingleInstance as its type argument.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class World_bossDefManagerInstance : Util.SingleInstance.SingleInstance<World_bossDefManager>
{
} 

public class World_bossDefManager : ResourceBinaryFile
{
    private Dictionary<int, World_bossDef> m_data;
    public string m_fileName = "World_bossDef";
    public World_bossDefManager()
    {
        m_data = new Dictionary<int, World_bossDef>();
        m_path = "World_bossDef";
    }

    public World_bossDef GetDataByID(int id)
    {
        // An id that is not present gives null rather than an exception, so callers must check the
        // result.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, World_bossDef> data
    {
        get
        {
            return m_data;
        }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // Each pass reads one whole record. If the stream ends partway through a record,
        // BinaryReader throws EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            World_bossDef def = new World_bossDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
