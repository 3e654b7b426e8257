/*
 * Loads YuanDef records from a binary stream into a dictionary keyed by m_id and serves lookups by
 * id. The empty wrapper class binds this manager to Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class YuanDefManagerInstance : Util.SingleInstance.SingleInstance<YuanDefManager>
{
} 

public class YuanDefManager : ResourceBinaryFile
{
    private Dictionary<int, YuanDef> m_data;
    public string m_fileName = "YuanDef";
    public YuanDefManager()
    {
        m_data = new Dictionary<int, YuanDef>();
        m_path = "YuanDef";
    }

    public YuanDef GetDataByID(int id)
    {
        // Returns null instead of throwing when the id is unknown.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, YuanDef> data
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
            YuanDef def = new YuanDef();
            def.LoadPublicData(reader);
            // A repeated m_id makes Add throw ArgumentException.
            m_data.Add(def.GetKey(), def);
        }
    }
}
