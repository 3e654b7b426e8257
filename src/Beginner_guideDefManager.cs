/*
 * Holds Beginner_guideDef records in memory, keyed by GetKey, filled by Load reading one record
 * after another from a binary stream until it ends; GetDataByID and data then read from that map.
 */
using System.Collections.Generic;
using System.IO;

[System.Serializable]
public class Beginner_guideDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, Beginner_guideDef> m_data;
    public string m_fileName = "Beginner_guideDef";
    public Beginner_guideDefManager() : base()
    {
        m_data = new Dictionary<int, Beginner_guideDef>();
        m_path = "Beginner_guideDef";
    }

    public Beginner_guideDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, Beginner_guideDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        m_data.Clear();
        // Loops while bytes remain; a duplicate key makes Add throw.
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Beginner_guideDef info = new Beginner_guideDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
