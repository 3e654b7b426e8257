/*
 * Defines a record of VIP level settings read field by field from a binary stream and keyed by
 * m_id, plus a memberless subclass of SingleInstance<Vip_rechargeDefManager>. The record has no
 * separator, so the stream must match this read order exactly.
 */
using System.IO;
using Util;
using Util.SingleInstance;

public class Vip_rechargeDef
{
    public int m_id;
    public int m_vipLevel;
    public int m_vipNextLevel;
    public int m_vipLimit;
    public int m_vipBoxid;
    public string m_desc;
    public int m_market_grid;
    public string m_box_consume;
	public int m_title;
	public int	m_auto_access_xianmojie;
	public int	m_auto_transfer_xianmojie;
	public int	m_auto_access_juling;
	public int	m_auto_transfer_juling;
	public int	m_isFlyShoesFree;
	public string m_color_rgb;

    public Vip_rechargeDef()
    {
    }
    
    /// <summary>
    /// Three strings (m_desc, m_box_consume, m_color_rgb) sit between the integer fields, so a
    /// stream written in any other order desynchronises every field after the mismatch.
    /// </summary>
    public void LoadPublicData(BinaryReader reader)
    {
        m_id = reader.ReadInt32();
        m_vipLevel = reader.ReadInt32();
        m_vipNextLevel = reader.ReadInt32();
        m_vipLimit = reader.ReadInt32();
        m_vipBoxid = reader.ReadInt32();
        m_desc = reader.ReadString();
        m_market_grid = reader.ReadInt32();
        m_box_consume = reader.ReadString();
		m_title = reader.ReadInt32();
		m_auto_access_xianmojie = reader.ReadInt32();
		m_auto_transfer_xianmojie = reader.ReadInt32();
		m_auto_access_juling = reader.ReadInt32();
		m_auto_transfer_juling = reader.ReadInt32();
		m_isFlyShoesFree = reader.ReadInt32();
		// Read last and kept as text; no colour parsing happens here.
		m_color_rgb = reader.ReadString();
	}

	public int GetKey()
    {
        return m_id;
    }
}
public class Vip_rechargeDefManagerInstance : SingleInstance<Vip_rechargeDefManager>
{
}
