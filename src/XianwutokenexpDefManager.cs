/*
 * Loads XianwutokenexpDef records into a dictionary keyed by m_id and answers lookups by id. The
 * empty wrapper class ties this manager to Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XianwutokenexpDefManagerInstance : Util.SingleInstance.SingleInstance<XianwutokenexpDefManager>
{
} 

public class XianwutokenexpDefManager : ResourceBinaryFile
{
    private Dictionary<int, XianwutokenexpDef> m_data;
    public string m_fileName = "XianwutokenexpDef";
    public XianwutokenexpDefManager()
    {
        m_data = new Dictionary<int, XianwutokenexpDef>();
        m_path = "XianwutokenexpDef";
    }

    public XianwutokenexpDef GetDataByID(int id)
    {
        // Returns null for an id that was not loaded.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XianwutokenexpDef> data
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
        // The loop stops only when the position equals the length exactly. With 20-byte records, a
        // 60-byte stream gives three records. A 50-byte stream makes the third ReadInt32 or
        // ReadInt64 throw EndOfStreamException.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XianwutokenexpDef def = new XianwutokenexpDef();
            def.LoadPublicData(reader);
            // A repeated m_id makes Add throw ArgumentException.
            m_data.Add(def.GetKey(), def);
        }
    }
}
