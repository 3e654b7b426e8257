/*
 * Reads XiuzhenDef records into a dictionary keyed by m_id and serves them by id. The empty
 * wrapper class passes this manager to Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XiuzhenDefManagerInstance : Util.SingleInstance.SingleInstance<XiuzhenDefManager>
{
} 

public class XiuzhenDefManager : ResourceBinaryFile
{
    private Dictionary<int, XiuzhenDef> m_data;
    public string m_fileName = "XiuzhenDef";
    public XiuzhenDefManager()
    {
        m_data = new Dictionary<int, XiuzhenDef>();
        m_path = "XiuzhenDef";
    }

    public XiuzhenDef GetDataByID(int id)
    {
        // Missing ids give null.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XiuzhenDef> data
    {
        get
        {
            // This is the live dictionary, not a copy.
            return m_data;
        }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        // Clearing first keeps a reload from failing on ids already present.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XiuzhenDef def = new XiuzhenDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
