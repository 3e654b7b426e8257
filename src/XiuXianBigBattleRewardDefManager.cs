/*
 * Loads XiuXianBigBattleRewardDef records into a dictionary keyed by m_id and looks them up by id.
 * The empty wrapper class exposes this manager through Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XiuXianBigBattleRewardDefManagerInstance : Util.SingleInstance.SingleInstance<XiuXianBigBattleRewardDefManager>
{
} 

public class XiuXianBigBattleRewardDefManager : ResourceBinaryFile
{
    private Dictionary<int, XiuXianBigBattleRewardDef> m_data;
    public string m_fileName = "XiuXianBigBattleRewardDef";
    public XiuXianBigBattleRewardDefManager()
    {
        m_data = new Dictionary<int, XiuXianBigBattleRewardDef>();
        // m_path comes from ResourceBinaryFile and is given the same text as m_fileName.
        m_path = "XiuXianBigBattleRewardDef";
    }

    public XiuXianBigBattleRewardDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XiuXianBigBattleRewardDef> data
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
        // Load clears before reading, so reloading a stream replaces the records rather than
        // throwing on ids that were already loaded.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XiuXianBigBattleRewardDef def = new XiuXianBigBattleRewardDef();
            def.LoadPublicData(reader);
            // Add throws ArgumentException if two records in one stream share an id.
            m_data.Add(def.GetKey(), def);
        }
    }
}
