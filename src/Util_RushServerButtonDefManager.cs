/*
 * Defines a button entry record, and a manager that reads such records from a binary resource into
 * a dictionary keyed by m_id. Load replaces earlier contents and reads until the stream ends.
 * Callers fetch entries with GetDataByID, which returns null for unknown ids, or iterate the data
 * dictionary.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class RushServerButtonDef
{
 public int m_id;
 public string m_name;
 public int m_type;
 public string m_iconName;
 public int m_openFunctionId;
 public string m_uiName;
 public int m_sortId;
/// <summary>
/// Ints and length-prefixed strings alternate in this fixed order, and the resource must write them
/// in the same sequence.
/// </summary>
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_name=reader.ReadString();
	m_type=reader.ReadInt32();
	m_iconName=reader.ReadString();
	m_openFunctionId=reader.ReadInt32();
	m_uiName=reader.ReadString();
	m_sortId=reader.ReadInt32();
}

public int GetKey()
{
return m_id;
}

}
//@generate;

public class RushServerButtonDefManagerInstance : SingleInstance<RushServerButtonDefManager>
{
}

//@generate;

public class RushServerButtonDefManager : ResourceBinaryFile
{
    private Dictionary<int, RushServerButtonDef> m_data = new Dictionary<int, RushServerButtonDef>();
    public string m_fileName = "RushServerButtonDef";
    public RushServerButtonDefManager()
    {
        m_path = "RushServerButtonDef";
    }
    public RushServerButtonDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    /// <summary>
    /// Enumerating this dictionary does not order entries by m_sortId, so callers that need that
    /// order must sort the entries themselves.
    /// </summary>
    public Dictionary<int, RushServerButtonDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            RushServerButtonDef _bean = new RushServerButtonDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
