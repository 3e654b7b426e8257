/*
 * Keeps Wipe_outDef records in a dictionary keyed by each record's GetKey value. Load fills it by
 * reading records back to back until the stream ends, and GetDataByID and the data property read
 * from it afterwards.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class Wipe_outDefManager : ResourceBinaryFile
{
    private Dictionary<int, Wipe_outDef> m_data;
    public string m_fileName = "Wipe_outDef";
    public Wipe_outDefManager()
    {
        m_data = new Dictionary<int, Wipe_outDef>();
        m_path = "Wipe_outDef";
    }

    public Wipe_outDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Wipe_outDef> data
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
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Wipe_outDef def = new Wipe_outDef();
            def.LoadPublicData(reader);
            // Dictionary.Add throws ArgumentException when two records in the stream share a key,
            // so keys must be unique within one file.
            m_data.Add(def.GetKey(), def);
        }
    }
}
