/*
 * Defines a practice reward record, and a manager that fills a dictionary keyed by id from a
 * binary resource. Load reads records until the stream position reaches its length. Callers reach
 * entries through GetDataByID, which yields null for unknown ids, or through the live data
 * dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class PracticerewardDef
{
 public int m_id;
 public int m_killMonsterNum;
 public string m_award;
/// <summary>
/// Reads two ints and then a length-prefixed string, so records vary in size and each one can only
/// be found by reading every record before it.
/// </summary>
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_killMonsterNum=reader.ReadInt32();
	m_award=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class PracticerewardDefManagerInstance : SingleInstance<PracticerewardDefManager>
{
}

//@generate;

public class PracticerewardDefManager : ResourceBinaryFile
{
    private Dictionary<int, PracticerewardDef> m_data = new Dictionary<int, PracticerewardDef>();
    public string m_fileName = "PracticerewardDef";
    public PracticerewardDefManager()
    {
        m_path = "PracticerewardDef";
    }
    public PracticerewardDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, PracticerewardDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            PracticerewardDef _bean = new PracticerewardDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
