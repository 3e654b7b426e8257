/*
 * Keeps XiuXianBigBattleTargetDef records read from a binary stream in a dictionary keyed by m_id.
 * Load rebuilds it, and GetDataByID and data read it. The empty wrapper class makes this manager
 * the type argument of Util.SingleInstance.SingleInstance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Util;

public class XiuXianBigBattleTargetDefManagerInstance : Util.SingleInstance.SingleInstance<XiuXianBigBattleTargetDefManager>
{
} 

public class XiuXianBigBattleTargetDefManager : ResourceBinaryFile
{
    private Dictionary<int, XiuXianBigBattleTargetDef> m_data;
    public string m_fileName = "XiuXianBigBattleTargetDef";
    public XiuXianBigBattleTargetDefManager()
    {
        m_data = new Dictionary<int, XiuXianBigBattleTargetDef>();
        m_path = "XiuXianBigBattleTargetDef";
    }

    public XiuXianBigBattleTargetDef GetDataByID(int id)
    {
        // Gives null for ids that were not loaded.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, XiuXianBigBattleTargetDef> data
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
        m_data.Clear();
        // The loop has no record count. It reads until Position reaches Length, so every byte must
        // belong to a complete record.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            XiuXianBigBattleTargetDef def = new XiuXianBigBattleTargetDef();
            def.LoadPublicData(reader);
            m_data.Add(def.GetKey(), def);
        }
    }
}
