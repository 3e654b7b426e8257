/*
 * Fills a dictionary of Ui_modelDef records keyed by m_id from the binary resource named
 * "Ui_modelDef", reading until the stream ends. It returns rows by id, or null.
 */
using System.IO;
using System.Collections.Generic;
using Util;
public class Ui_modelDefManager : ResourceBinaryFile
{
    private Dictionary<int, Ui_modelDef> m_data;
    public string m_fileName = "Ui_modelDef";

	public Ui_modelDefManager() 
    {
		m_data = new Dictionary<int, Ui_modelDef>();
        m_path = "Ui_modelDef";
		
	}
	
	public Ui_modelDef GetDataByID(int id)
    {
       return m_data.ContainsKey(id) ? m_data[id] : null;
    }
    
	public Dictionary<int, Ui_modelDef> data
    {
	    get { return m_data; }
	}

	override protected void Save(BinaryWriter writer)
    {
	}

	 override protected void Load(BinaryReader reader)
     {
	    m_data.Clear();
	    while(reader.BaseStream.Length != reader.BaseStream.Position)
	    {
            Ui_modelDef temp = new Ui_modelDef();
			temp.LoadPublicData(reader);
            // Add throws on a repeated id, which ends the load at that record.
            m_data.Add(temp.GetKey(), temp);
	    } 
	}
}
