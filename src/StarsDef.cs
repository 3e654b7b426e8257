/*
 * Describes one star record read from binary data. LoadPublicData reads three ints and then two
 * strings in fixed order, and GetKey returns the id so a manager can key its table by it.
 */
using UnityEngine;
using Util;
using System.IO;

public class StarsDef
{
  public int m_id;
  public int m_nameid;
  public int m_open_level;
  public string m_goodEvil;
  public string m_practice;
  public void LoadPublicData(BinaryReader reader)
  {
	m_id = reader.ReadInt32();
	m_nameid = reader.ReadInt32();
	m_open_level = reader.ReadInt32();
	m_goodEvil = reader.ReadString();
	m_practice = reader.ReadString();
  }

  public int GetKey()
  {
    return m_id;
  }

}

public class StarsDefManagerInstance : Util.SingleInstance.SingleInstance<StarsDefManager>
{
    public StarsDefManagerInstance()
    {
    }
}
