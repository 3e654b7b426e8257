/*
 * Builds a dictionary of XianwutokentaskDef records keyed by m_id by reading the stream until its
 * end, then serves them by id. The empty wrapper class supplies this manager as the type argument
 * of Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XianwutokentaskDefManagerInstance : Util.SingleInstance.SingleInstance<XianwutokentaskDefManager>
{
} 

public class XianwutokentaskDefManager : ResourceBinaryFile
{
    private Dictionary<int, XianwutokentaskDef> m_data;
    public string m_fileName = "XianwutokentaskDef";
    public XianwutokentaskDefManager()
    {
        m_data = new Dictionary<int, XianwutokentaskDef>();
        // m_path is a base-class field, given the same text as m_fileName.
        m_path = "XianwutokentaskDef";
    }

    public XianwutokentaskDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XianwutokentaskDef> data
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
        // Comparing Length to Position needs a stream that reports its length. An empty stream
        // skips the loop and leaves the dictionary empty.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XianwutokentaskDef def = new XianwutokentaskDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
