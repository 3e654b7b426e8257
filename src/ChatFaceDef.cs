/*
 * Loads chat face entries, each an id, a shortcut word, a size and an icon name, from a binary
 * stream into a dictionary keyed by id, reading records until the stream ends.
 */
using System.Collections.Generic;
using System.IO;

public class ChatFaceDef
{
    public int m_id;
    public string m_shortcutWord;
    public float m_size;
    public string m_iconName;
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_shortcutWord = reader.ReadString();
        // The size is read as a four-byte float, so the stored layout must match ReadSingle here.
        m_size = reader.ReadSingle();
        m_iconName = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}


[System.Serializable]
public class ChatFaceDefManagerInstance : Util.SingleInstance.SingleInstance<ChatFaceDefManager>
{
}
public class ChatFaceDefManager : Util.ResourceBinaryFile
{
    Dictionary<int, ChatFaceDef> m_data;
    public string m_fileName = "ChatFaceDef";
    public ChatFaceDefManager() : base()
    {
        m_data = new Dictionary<int, ChatFaceDef>();
        m_path = "ChatFaceDef";
    }

    public ChatFaceDef GetDataByID(int id)
    {
        // Unknown ids give null, so callers must check before using the result.
        return m_data.ContainsKey(id) ?  m_data[id] : null;
    }

    public Dictionary<int, ChatFaceDef> data
    {
        get {  return m_data; }
    }
    protected override void Save(BinaryWriter writer)
    {
    }
    protected override void Load(BinaryReader reader)
    {
        // Clearing before reading makes Load replace earlier content.
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            ChatFaceDef info = new ChatFaceDef();
            info.LoadPublicData(reader);
            m_data.Add(info.GetKey(), info);
        }
    }
}
