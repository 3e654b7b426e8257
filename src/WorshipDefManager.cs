/*
 * Reads WorshipDef records into a dictionary keyed by m_id and serves them by id. The empty
 * wrapper class exposes this manager through Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class WorshipDefManagerInstance : Util.SingleInstance.SingleInstance<WorshipDefManager>
{
} 

public class WorshipDefManager : ResourceBinaryFile
{
    private Dictionary<int, WorshipDef> m_data;
    public string m_fileName = "WorshipDef";
    public WorshipDefManager()
    {
        m_data = new Dictionary<int, WorshipDef>();
        m_path = "WorshipDef";
    }

    public WorshipDef GetDataByID(int id)
    {
        // ContainsKey and the indexer each look the key up once. A missing id yields null.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, WorshipDef> data
    {
        get
        {
            // This returns the live dictionary rather than a copy, so any caller that adds or
            // removes entries changes what GetDataByID returns.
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
            WorshipDef def = new WorshipDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
