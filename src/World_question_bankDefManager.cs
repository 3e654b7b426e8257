/*
 * Holds every World_question_bankDef read by Load in a dictionary keyed by m_id. Load rebuilds
 * that dictionary, and GetDataByID and data read from it.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class World_question_bankDefManagerInstance : Util.SingleInstance.SingleInstance<World_question_bankDefManager>
{
} 

public class World_question_bankDefManager : ResourceBinaryFile
{
    private Dictionary<int, World_question_bankDef> m_data;
    public string m_fileName = "World_question_bankDef";
    public World_question_bankDefManager()
    {
        m_data = new Dictionary<int, World_question_bankDef>();
        // m_path is inherited from ResourceBinaryFile and is set here to the same text as
        // m_fileName.
        m_path = "World_question_bankDef";
    }

    public World_question_bankDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, World_question_bankDef> data
    {
        get
        {
            return m_data;
        }
    }

    protected override void Save(BinaryWriter writer)
    {
    }

    protected override void Load(BinaryReader reader)
    {
        // Clearing first means a second Load replaces the earlier records instead of merging with
        // them, so an id present in both loads does not make Add throw.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            World_question_bankDef def = new World_question_bankDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
