using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class PlayerexpDef
{
 /// <summary>
 /// One record of the player experience table. Fields are filled in declaration order from the
 /// binary file.
 /// </summary>
 public int m_id;
 public int m_exp;
public void LoadPublicData(BinaryReader reader)
{
	// The read order must match the file layout exactly. Reading fields in a different order would
	// shift every later value.
	m_id=reader.ReadInt32();
	m_exp=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class PlayerexpDefManager : ResourceBinaryFile
{
    private Dictionary<int, PlayerexpDef> m_data = new Dictionary<int, PlayerexpDef>();
    public string m_fileName = "PlayerexpDef";
    public PlayerexpDefManager()
    {
        m_path = "PlayerexpDef";
    }
    /// <summary>
    /// Returns null when no record has this id, so callers must check the result.
    /// </summary>
    public PlayerexpDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, PlayerexpDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    /// <summary>
    /// Reads records back to back until the stream ends. A duplicate id makes Dictionary.Add throw
    /// and stops the load.
    /// </summary>
    protected override void Load(BinaryReader reader)
    {
        // Clearing first means a reload replaces the table instead of merging into it.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PlayerexpDef _bean = new PlayerexpDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
