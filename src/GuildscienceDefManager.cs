/// <summary>
/// Loads guild science definitions from a binary resource into a dictionary keyed by each record's
/// own key. Records can be looked up either by that key or by a type and level pair combined into
/// the same key.
/// </summary>
public class GuildscienceDefManager : Util.ResourceBinaryFile
{
	public string m_fileName = "GuildscienceDef";

	private System.Collections.Generic.Dictionary<int, GuildscienceDef> m_data;

	public System.Collections.Generic.Dictionary<int, GuildscienceDef> data => m_data;

	public GuildscienceDefManager()
	{
		m_data = new System.Collections.Generic.Dictionary<int, GuildscienceDef>();
		m_path = "GuildscienceDef";
	}

	public GuildscienceDef GetDataByTypeAndLevel(int type, int level)
	{
		// Example: type 3, level 12 gives key 130012; a level of 10000 or more would collide with
		// the next type's keys.
		int key = 100000 + type * 10000 + level;
		if (m_data.ContainsKey(key))
		{
			return m_data[key];
		}
		return null;
	}

	public GuildscienceDef GetDataByID(int id)
	{
		if (!m_data.ContainsKey(id))
		{
			return null;
		}
		return m_data[id];
	}

	protected override void Save(System.IO.BinaryWriter writer)
	{
	}

	protected override void Load(System.IO.BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			GuildscienceDef guildscienceDef = new GuildscienceDef();
			guildscienceDef.LoadPublicData(reader);
			m_data.Add(guildscienceDef.GetKey(), guildscienceDef);
		}
	}
}
