/*
 * Builds a dictionary of Yuan_levelDef records keyed by m_id from a binary stream and answers
 * lookups from it. The empty wrapper class exposes this manager through
 * Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class Yuan_levelDefManagerInstance : Util.SingleInstance.SingleInstance<Yuan_levelDefManager>
{
} 

public class Yuan_levelDefManager : ResourceBinaryFile
{
    private Dictionary<int, Yuan_levelDef> m_data;
    public string m_fileName = "Yuan_levelDef";
    public Yuan_levelDefManager()
    {
        m_data = new Dictionary<int, Yuan_levelDef>();
        m_path = "Yuan_levelDef";
    }

    public Yuan_levelDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Yuan_levelDef> data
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
        // With fixed 20-byte records, an 80-byte stream yields four records. A length that is not
        // a multiple of 20 makes the last ReadInt32 throw EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Yuan_levelDef def = new Yuan_levelDef();
            def.LoadPublicData(reader);
            // Each record's m_id must be unique within the stream.
            m_data.Add(def.GetKey(), def);
        }
    }
}
