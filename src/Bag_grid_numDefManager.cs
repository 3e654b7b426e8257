/*
 * Loads Bag_grid_numDef records from a binary stream into an id-keyed dictionary and serves
 * lookups by id; the Instance class only supplies this manager to SingleInstance.
 */
using System.Collections.Generic;
using Util;
using Util.SingleInstance;

public class Bag_grid_numDefManagerInstance : SingleInstance<Bag_grid_numDefManager>
{ }

public class Bag_grid_numDefManager : ResourceBinaryFile
{
    private Dictionary<int, Bag_grid_numDef> m_data;
    public string m_fileName = "Bag_grid_numDef";

    public Bag_grid_numDefManager()
    {
        m_data = new Dictionary<int, Bag_grid_numDef>();
        m_path = "Bag_grid_numDef";
    }

    public Bag_grid_numDef GetDataByID(int id)
    {
        // ContainsKey then the indexer makes two lookups; an absent id gives null.
        return m_data.ContainsKey(id) ? m_data[id] : null;
    }

    public Dictionary<int, Bag_grid_numDef> data
    {
        get { return m_data; }
    }

    protected override void Save(System.IO.BinaryWriter writer)
    {

    }

    protected override void Load(System.IO.BinaryReader reader)
    {
        m_data.Clear();
        while (reader.BaseStream.Length != reader.BaseStream.Position)
        {
            Bag_grid_numDef data = new Bag_grid_numDef();
            data.LoadPublicData(reader);
            // Duplicate ids make Dictionary.Add throw ArgumentException and stop the load.
            m_data.Add(data.GetKey(), data);
        }
    }
}
