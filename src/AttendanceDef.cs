/*
 * Holds one record of id, day and reward string, read in that order from a binary reader and keyed
 * by m_id.
 */
using System.IO;

public class AttendanceDef
{
    public int m_id;
    public int m_day;
    public string m_reward;

    public AttendanceDef()
    {

    }

    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_day = reader.ReadInt32();
        m_reward = reader.ReadString();
    }

    public int GetKey()
    {
        return m_id;
    }
}
