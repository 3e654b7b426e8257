/*
 * Loads PlayerexpDef records from a binary resource into a dictionary keyed by id. Load reads
 * records back to back until the stream ends, and each record parses its own fields and supplies
 * its key. GetDataByID and data then serve lookups.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

//@generate;

public class PlayerexpDefManager : ResourceBinaryFile
{
    private Dictionary<int, PlayerexpDef> m_data = new Dictionary<int, PlayerexpDef>();
    public string m_fileName = "PlayerexpDef";
    public PlayerexpDefManager()
    {
        m_path = "PlayerexpDef";
    }
    public PlayerexpDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, PlayerexpDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PlayerexpDef _bean = new PlayerexpDef();
			_bean.LoadPublicData(reader);
            // Add throws on a repeated id, so the resource must hold unique ids.
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
