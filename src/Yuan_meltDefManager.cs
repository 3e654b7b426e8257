/*
 * Reads Yuan_meltDef records into a dictionary keyed by m_id and serves them by id. The empty
 * wrapper class makes this manager the type argument of Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class Yuan_meltDefManagerInstance : Util.SingleInstance.SingleInstance<Yuan_meltDefManager>
{
} 

public class Yuan_meltDefManager : ResourceBinaryFile
{
    private Dictionary<int, Yuan_meltDef> m_data;
    public string m_fileName = "Yuan_meltDef";
    public Yuan_meltDefManager()
    {
        m_data = new Dictionary<int, Yuan_meltDef>();
        m_path = "Yuan_meltDef";
    }

    public Yuan_meltDef GetDataByID(int id)
    {
        // An unknown id gives null.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Yuan_meltDef> data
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
        // Clearing first lets Load run again on a fresh stream without duplicate-key failures from
        // earlier records.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Yuan_meltDef def = new Yuan_meltDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
