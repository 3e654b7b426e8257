/*
 * Defines a realm record, and a manager that loads such records from a binary resource into a
 * dictionary keyed by id. Each record also derives the ids of its neighbouring levels by packing
 * m_type, m_pos, a level and m_start into one decimal number. That number is computed on the first
 * read and cached, and it is -1 past either end of the level range.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Util;
using Util.SingleInstance;
//@generate;

public class RealmDef
{
 public int m_id;
 public int m_nextId;
 public int m_levelLimit;
 public int m_type;
 public int m_pos;
 public int m_level;
 public int m_start;
 public string m_costTools;
 public string m_costCurrency;
 public string m_starAttr;
 public string m_levelAttr;
 private int _nextId;
 private int _prevId;
public RealmDef()
{
}
public void LoadPublicData(BinaryReader reader)
{
	m_id=reader.ReadInt32();
	m_nextId=reader.ReadInt32();
	m_levelLimit=reader.ReadInt32();
	m_type=reader.ReadInt32();
	m_pos=reader.ReadInt32();
	m_level=reader.ReadInt32();
	m_start=reader.ReadInt32();
	m_costTools=reader.ReadString();
	m_costCurrency=reader.ReadString();
	m_starAttr=reader.ReadString();
	m_levelAttr=reader.ReadString();
}

public int GetKey()
{
return m_id;
}

public int nextLevelId
{
    get
    {
        // Zero marks the cache as empty, so a computed id of 0 is worked out again on each read.
        if (_nextId == 0)
        {
            if (m_level > 15)
            {
                _nextId = -1;
            }
            else
            {
                // Example: m_type 2, m_pos 3, m_level 4 and m_start 5 give 200000 + 30000 + 500 +
                // 5 = 230505. The parts stay in separate digits only while m_start and the level
                // are below 100 and m_pos is below 10.
                _nextId = m_type * 100000 + m_pos * 10000 + (m_level + 1) * 100 + m_start;
            }
        }
        return _nextId;
    }
    private set { }
}

public int prevLevelId
{
    get
    {
        if (_prevId == 0)
        {
            // Level 0 or below has no previous level. Otherwise the id uses the same packing as
            // nextLevelId with m_level - 1, so the example above gives 230305.
            if (m_level < 1)
            {
                _prevId = -1;
            }
            else
            {
                _prevId = m_type * 100000 + m_pos * 10000 + (m_level - 1) * 100 + m_start;
            }
        }
        return _prevId;
    }
    private set { }
}

}
//@generate;

public class RealmDefManagerInstance : SingleInstance<RealmDefManager>
{
}

//@generate;

public class RealmDefManager : ResourceBinaryFile
{
    private Dictionary<int, RealmDef> m_data = new Dictionary<int, RealmDef>();
    public string m_fileName = "RealmDef";
    public RealmDefManager()
    {
        m_path = "RealmDef";
    }
    public RealmDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    public Dictionary<int, RealmDef> data { get { return m_data; } }

    protected override void Save(BinaryWriter writer)
    {

    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            RealmDef _bean = new RealmDef();
			_bean.LoadPublicData(reader);
            m_data.Add(_bean.GetKey(), _bean);
        }
    }
}
