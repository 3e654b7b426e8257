/*
 * Defines a server level record, made of an id, a level number and an unlock time kept as an
 * unparsed string. A manager loads such records from a binary resource into a dictionary keyed by
 * id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class ServerlevelDef
{
 public int m_id;
 public int m_serverLevel;
 public string m_unlockTime;
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_serverLevel=reader.ReadInt32();
	m_unlockTime=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class ServerlevelDefManagerInstance : SingleInstance<ServerlevelDefManager>
{
}

//@generate;

public class ServerlevelDefManager : ResourceBinaryFile
{
    private Dictionary<int, ServerlevelDef> m_data = new Dictionary<int, ServerlevelDef>();
    public string m_fileName = "ServerlevelDef";
    public ServerlevelDefManager()
    {
        m_path = "ServerlevelDef";
    }
    /// <summary>
    /// Returns null rather than throwing when the id was not loaded, so callers must check the
    /// result.
    /// </summary>
    public ServerlevelDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, ServerlevelDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // An empty resource skips the loop and leaves the dictionary empty.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            ServerlevelDef _bean = new ServerlevelDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
