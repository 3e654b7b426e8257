/*
 * Defines a robot record that holds only an id, and a manager that loads such records from a
 * binary resource into a dictionary keyed by id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class RobotDef
{
 public int m_id;
public void LoadPublicData(BinaryReader reader)
{
	// Each record is exactly one 32-bit int, so a resource whose length is not a multiple of 4
	// bytes ends in a read that throws.
	m_id=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class RobotDefManagerInstance : SingleInstance<RobotDefManager>
{
}

//@generate;

public class RobotDefManager : ResourceBinaryFile
{
    private Dictionary<int, RobotDef> m_data = new Dictionary<int, RobotDef>();
    public string m_fileName = "RobotDef";
    public RobotDefManager()
    {
        m_path = "RobotDef";
    }
    public RobotDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, RobotDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    /// <summary>
    /// Clearing first means repeated loads replace the data.
    /// </summary>
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            RobotDef _bean = new RobotDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
