/*
 * Loads character stat rows from a binary stream into a map keyed by id; each row is six 32-bit
 * integers read by CharactersDef.LoadPublicData, and CharactersDefManager.Load keeps reading rows
 * until the stream is exhausted.
 */
using System.Collections.Generic;
using System.IO;

public class CharactersDef
{
    public int m_id;
    public int m_tili;
    public int m_neili;
    public int m_zhili;
    public int m_naili;
    public int m_yili;
    /// <summary>
    /// Every row is a fixed 24 bytes, so a 48-byte stream yields exactly two entries, while a
    /// 50-byte one throws when the third row's first int finds only two bytes left.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_tili = reader.ReadInt32();
        m_neili = reader.ReadInt32();
        m_zhili = reader.ReadInt32();
        m_naili = reader.ReadInt32();
        m_yili = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class CharactersDefManagerInstance : Util.SingleInstance.SingleInstance<CharactersDefManager>
{
}
public class CharactersDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, CharactersDef> m_data;
    public string m_fileName = "CharactersDef";
    public CharactersDefManager() : base()
    {
        m_data = new Dictionary<int, CharactersDef>();
        m_path = "CharactersDef";
    }

    public CharactersDef GetDataByID(int id)
    {
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, CharactersDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        // Emptied first so a reload holds only the new stream's rows.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            CharactersDef info = new CharactersDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
