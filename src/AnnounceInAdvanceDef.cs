/*
 * Holds one record of seven 32-bit integers, filled in fixed order from a binary reader and keyed
 * by its first field.
 */
using System.IO;

public class AnnounceInAdvanceDef
{
    public int m_id;
    public int m_type;
    public int m_value;
    public int m_link_openfuntion_id;
    public int m_nameDesc;
    public int m_descID;
    public int m_infoID;

    public AnnounceInAdvanceDef()
    {

    }

    /// <summary>
    /// Consumes exactly 28 bytes, 7 × 4; the read order must match the file, or this record and
    /// every later one shifts.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_value = reader.ReadInt32();
        m_link_openfuntion_id = reader.ReadInt32();
        m_nameDesc = reader.ReadInt32();
        m_descID = reader.ReadInt32();
        m_infoID = reader.ReadInt32();
    }

    public int GetKey()
    {
        return m_id;
    }
}
