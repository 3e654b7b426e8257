/*
 * Loads game definition tables from binary resources into dictionaries keyed by integer ID. Each
 * manager derives from ResourceBinaryFile and sets m_path in its constructor. Its Load override
 * then reads records back to back until the stream ends, and each record reads its own fields in a
 * fixed order. Save writes nothing, and lookups of unknown IDs return null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Util;
using Util.SingleInstance;

public class PetDefManager : ResourceBinaryFile{

	private Dictionary<int, PetDef> m_data;

	public string m_fileName = "PetDef";
	public PetDefManager ()
	{
		m_data = new Dictionary<int, PetDef> ();
		m_path = "PetDef";
	}

	public PetDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}

	public Dictionary<int, PetDef> data
	{
		get { return this.m_data; }
	}

	protected override void Save (BinaryWriter writer)
	{
	}

	protected override void Load (BinaryReader reader)
	{
		// Clearing first lets a reload replace the old entries instead of failing on duplicate
		// keys.
		m_data.Clear ();

		// Records carry no count prefix, so reading stops exactly at the end of the stream; a
		// truncated last record makes a read throw.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			PetDef def = new PetDef();
			def.LoadPublicData(reader);
			// Dictionary.Add throws if the file repeats an ID.
			m_data.Add (def.GetKey(), def);
		}
	}
}
public class PetexploreDef{

        public int m_id;
        public int m_time;
        public string m_reward_random;
        public int m_quality;
	public PetexploreDef() {}
	public void LoadPublicData(BinaryReader reader)
	{
                // Read order must match the file layout exactly: int32, int32, a BinaryReader
                // length-prefixed string, then int32.
                m_id = reader.ReadInt32();
                m_time = reader.ReadInt32();
                m_reward_random = reader.ReadString();
                m_quality = reader.ReadInt32();
	}

	public int GetKey()
	{
		return this.m_id;
	}
}

public class PetexploreDefManagerInstance : SingleInstance<PetexploreDefManager> {}

public class PetexploreDefManager : ResourceBinaryFile{

	private Dictionary<int, PetexploreDef> m_data;

	public string m_fileName = "PetexploreDef";
	public PetexploreDefManager ()
	{
		m_data = new Dictionary<int, PetexploreDef> ();
		m_path = "PetexploreDef";
	}

	public PetexploreDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}

	public Dictionary<int, PetexploreDef> data
	{
		get { return this.m_data; }
	}

	protected override void Save (BinaryWriter writer)
	{
	}

	protected override void Load (BinaryReader reader)
	{
		m_data.Clear ();

		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			PetexploreDef def = new PetexploreDef();
			def.LoadPublicData(reader);
			m_data.Add (def.GetKey(), def);
		}
	}
}
public class PlayerexpDef{

        public int m_id;
        public long m_next_exp;
        public int m_pet_grid;
        public int m_pet_grid_nextlevel;
	public PlayerexpDef() {}
	public void LoadPublicData(BinaryReader reader)
	{
                // Layout is int32, int64, int32, int32; m_next_exp is read as 8 bytes.
                m_id = reader.ReadInt32();
                m_next_exp = reader.ReadInt64();
                m_pet_grid = reader.ReadInt32();
                m_pet_grid_nextlevel = reader.ReadInt32();
	}

	public int GetKey()
	{
		return this.m_id;
	}
}

public class PlayerexpDefManagerInstance : SingleInstance<PlayerexpDefManager> {}
