/*
 * Defines a model record keyed by m_id, read as an int id, two length-prefixed strings and a
 * 4-byte float scale.
 */
using UnityEngine;

public class Ui_modelDef
{
	
	public int	m_id;
	public string	m_position;
	public string	m_rotation;
	public float	m_scale;	

	public Ui_modelDef(){}

	
	public void LoadPublicData( System.IO.BinaryReader reader )
	{
		m_id	=	reader.ReadInt32();
		m_position	=	reader.ReadString();
		m_rotation	=	reader.ReadString();
		m_scale	=	reader.ReadSingle();
	}
	public int GetKey()
	{
		return m_id;	
	}
}

public class Ui_modelDefManagerInstance : Util.SingleInstance.SingleInstance<Ui_modelDefManager> {}
