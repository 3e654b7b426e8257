/*
 * Defines a random-name record made of an int id, a string and an int type, and a manager that
 * loads every record from a binary resource into a dictionary keyed by id. Each Load replaces any
 * earlier contents.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class Random_nameDef
{
 public int m_id;
 public string m_name;
 public int m_type;
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_name=reader.ReadString();
	m_type=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class Random_nameDefManagerInstance : SingleInstance<Random_nameDefManager>
{
}

//@generate;

public class Random_nameDefManager : ResourceBinaryFile
{
    private Dictionary<int, Random_nameDef> m_data = new Dictionary<int, Random_nameDef>();
    public string m_fileName = "Random_nameDef";
    public Random_nameDefManager()
    {
        m_path = "Random_nameDef";
    }
    public Random_nameDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, Random_nameDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // The loop stops only when Position equals Length exactly; a record cut short by the end
        // of the stream makes the reader throw instead of ending the loop.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Random_nameDef _bean = new Random_nameDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
