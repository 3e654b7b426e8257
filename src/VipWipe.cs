/*
 * Defines a record of eight fields, read in a fixed order from a binary stream and keyed by m_id,
 * plus a memberless subclass of SingleInstance<Wipe_outDefManager>.
 */
using System.IO;
using Util;
using Util.SingleInstance;


public class Wipe_outDef
{
    public int m_id;
    public int m_level;
    public int m_type;
    public int m_modelid;
    public string m_costs;
    public int m_isMore;
    public int m_activityID;
    public int m_vipLevel;


    public Wipe_outDef()
    {
    }
    
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_level = reader.ReadInt32();
        m_type = reader.ReadInt32();
        m_modelid = reader.ReadInt32();
        // The only string in the record, length-prefixed, so it shifts where every later field
        // starts; it is stored raw and not parsed here.
        m_costs = reader.ReadString();
        m_isMore = reader.ReadInt32();
        m_activityID = reader.ReadInt32();
        m_vipLevel = reader.ReadInt32();

    }

    public int GetKey()
    {
        return m_id;
    }
}
public class Wipe_outDefManagerInstance : SingleInstance<Wipe_outDefManager>
{
}
