/*
 * Fills a dictionary of XianwutokenrewardDef records keyed by m_id from a binary stream and serves
 * lookups from it. The empty wrapper class passes this manager to
 * Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XianwutokenrewardDefManagerInstance : Util.SingleInstance.SingleInstance<XianwutokenrewardDefManager>
{
} 

public class XianwutokenrewardDefManager : ResourceBinaryFile
{
    private Dictionary<int, XianwutokenrewardDef> m_data;
    public string m_fileName = "XianwutokenrewardDef";
    public XianwutokenrewardDefManager()
    {
        m_data = new Dictionary<int, XianwutokenrewardDef>();
        m_path = "XianwutokenrewardDef";
    }

    public XianwutokenrewardDef GetDataByID(int id)
    {
        // Unknown ids give null rather than throwing KeyNotFoundException as the indexer alone
        // would.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XianwutokenrewardDef> data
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
        // Clearing first drops records from any earlier Load, so the dictionary always reflects
        // only the last stream read.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            // Each record is a fresh object. LoadPublicData advances the shared reader past
            // exactly one record.
            XianwutokenrewardDef def = new XianwutokenrewardDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
