/*
 * Holds one monster's configuration record. LoadPublicData fills it field by field from a binary
 * stream, and GetKey returns m_id as its dictionary key, the same record pattern the manager
 * classes here use for their own record types.
 */
using System.IO;

public class MonsterDef
{
    public int m_id = 0;
    public string m_name;
    public string m_icon;
    public string m_meshName;
    public int m_level = 0;
    public int m_type = 0;
    public float m_speed = 0;
    public int m_deadEffect = 0;
    public int m_hitEffectType = 0;
    public float m_size = 0;
    public float m_meshScale = 0;
    public int m_attackLookAt = 0;
    public string m_useSkill;
    public int m_hp_sec = 0;
    public int m_hp = 0;
    public int m_att = 0;
    public int m_def = 0;
    public int m_dropId = 0;
    public int m_mapid = 0;
    public string m_taskhead;
    public int m_autoPlay = 0;
    public int m_usetips = 0;
    public string m_bossicon;
    public int m_show_blood = 0;

    /// <summary>
    /// MapId is a separate auto-property that LoadPublicData never sets; the loaded map value goes
    /// into m_mapid, so the two can hold different values.
    /// </summary>
    public int MapId { get; set; }

    /// <summary>
    /// Reads the fields in a fixed order that must match the binary layout exactly: each ReadInt32
    /// and ReadSingle takes four bytes, and each ReadString takes a length-prefixed string. Adding,
    /// dropping or reordering one read shifts every later field, corrupting this record and every
    /// record read after it from the same stream.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_name = reader.ReadString();
        m_icon = reader.ReadString();
        m_meshName = reader.ReadString();
        m_level = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_speed = reader.ReadSingle();
        m_deadEffect = reader.ReadInt32();
        m_hitEffectType = reader.ReadInt32();
        m_size = reader.ReadSingle();
        m_meshScale = reader.ReadSingle();
        m_attackLookAt = reader.ReadInt32();
        m_useSkill = reader.ReadString();
        m_hp_sec = reader.ReadInt32();
        m_hp = reader.ReadInt32();
        m_att = reader.ReadInt32();
        m_def = reader.ReadInt32();
        m_dropId = reader.ReadInt32();
        m_mapid = reader.ReadInt32();
        m_taskhead = reader.ReadString();
        m_autoPlay = reader.ReadInt32();
        m_usetips = reader.ReadInt32();
        m_bossicon = reader.ReadString();
        m_show_blood = reader.ReadInt32();
    }
    /// <summary>
    /// The id is used as a dictionary key, so two records sharing an id would make Dictionary.Add
    /// throw during a load.
    /// </summary>
    public int GetKey()
    {
        return m_id;
    }
}
