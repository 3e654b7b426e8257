/*
 * Holds the skill talent records from a binary resource in a table keyed by each record's id. Load
 * empties the table, then reads records back to back until the stream ends. Save writes nothing,
 * so the table is read-only data.
 */
using UnityEngine;
using System.Collections.Generic;
using Util;
using System.IO;

public class SkilltalentDefManager : ResourceBinaryFile
{
  public string m_fileName = "SkilltalentDef";
  Dictionary<int, SkilltalentDef> m_data = new Dictionary<int, SkilltalentDef>();
  public SkilltalentDefManager()
    {
        m_path = "SkilltalentDef";
    }

    public SkilltalentDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, SkilltalentDef> data
    {
        get { return m_data; }
    }

	protected override void Save(BinaryWriter writer)
	{
	}

	protected override void Load(BinaryReader reader)
	{
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            SkilltalentDef skilltalent = new SkilltalentDef();
            skilltalent.LoadPublicData(reader);
            // Dictionary.Add throws if two records share an id, so every id in the file must be
            // distinct.
            m_data.Add(skilltalent.GetKey(), skilltalent);
        }
	}
}
