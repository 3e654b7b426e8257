/*
 * Defines one price record that reads itself from binary data, plus a manager that fills a table
 * keyed by record id from the SkilltalentpriceDef resource. The manager's Load calls
 * LoadPublicData once per record until the stream is used up. It then offers lookup by id or the
 * whole table.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using System.IO;

public class SkilltalentpriceDef
{
  public int m_id;
  public string m_price_silver;
  public int m_limit_silver;
  public string m_price_item;
  public int m_limit_item;
  /// <summary>
  /// Fields are read in exactly this order: an int, a length-prefixed string, an int, a string,
  /// then an int. The binary layout must match this sequence field for field.
  /// </summary>
  public void LoadPublicData(BinaryReader reader)
  {
	m_id = reader.ReadInt32();
	m_price_silver = reader.ReadString();
	m_limit_silver = reader.ReadInt32();
	m_price_item = reader.ReadString();
	m_limit_item = reader.ReadInt32();
  }

  public int GetKey()
  {
    return m_id;
  }

}

public class SkilltalentpriceDefManagerInstance : Util.SingleInstance.SingleInstance<SkilltalentpriceDefManager>
{
    public SkilltalentpriceDefManagerInstance()
    {
    }
}

public class SkilltalentpriceDefManager : ResourceBinaryFile
{
  public string m_fileName = "SkilltalentpriceDef";
  Dictionary<int, SkilltalentpriceDef> m_data = new Dictionary<int, SkilltalentpriceDef>();
  public SkilltalentpriceDefManager()
    {
        m_path = "SkilltalentpriceDef";
    }

    public SkilltalentpriceDef GetDataByID(int id)
    {
        // An unknown id yields null rather than an exception, so callers must check the result.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, SkilltalentpriceDef> data
    {
        get { return m_data; }
    }

	protected override void Save(BinaryWriter writer)
	{
	}

	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        // Reading stops only when the position reaches the length exactly. A file that ends
        // partway through a record makes ReadInt32 or ReadString throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            SkilltalentpriceDef skilltalentprice = new SkilltalentpriceDef();
            skilltalentprice.LoadPublicData(reader);
            m_data.Add(skilltalentprice.GetKey(), skilltalentprice);
        }
	}
}
