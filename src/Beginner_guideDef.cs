/*
 * Reads fixed-layout binary tables into memory so that game data records can be looked up by
 * integer id. Each record class reads its own fields from a BinaryReader in a fixed order and
 * reports its id through GetKey. Each manager derives from Util.ResourceBinaryFile, sets the
 * inherited m_path to a resource name, and overrides Load to read records one after another until
 * the stream ends, storing them in a dictionary. The Instance classes derive from
 * Util.SingleInstance.SingleInstance with the matching manager as the type argument and add no
 * members of their own. Save has an empty body in every manager, so these overrides write nothing.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Stores Battle_rankDef records by id; Load relies only on Battle_rankDef having a parameterless
/// constructor, LoadPublicData(BinaryReader) and an int GetKey().
/// </summary>
public class Battle_rankDefManager : Util.ResourceBinaryFile
{
	/// <summary>
	/// Created empty in the constructor and cleared at the start of every Load, so it holds only
	/// the contents of the most recent load.
	/// </summary>
	private Dictionary<int, Battle_rankDef> m_data;
	
	public string m_fileName = "Battle_rankDef";
	
	public Battle_rankDefManager()
	{
		m_data = new Dictionary<int, Battle_rankDef>();
		// m_path is inherited from Util.ResourceBinaryFile; here it is given the same text as
		// m_fileName.
		m_path = "Battle_rankDef";
	}
	
	/// <summary>
	/// Does two lookups, ContainsKey and then the indexer, and returns null for an unknown id
	/// instead of throwing KeyNotFoundException; before any Load it returns null for every id.
	/// </summary>
	public Battle_rankDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	/// <summary>
	/// Returns the live dictionary rather than a copy, so a caller that adds or removes entries
	/// changes what GetDataByID returns.
	/// </summary>
	public Dictionary<int, Battle_rankDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	/// <summary>
	/// Each pass reads exactly one record. A stream that ends partway through a record makes
	/// BinaryReader throw EndOfStreamException. A repeated id makes Dictionary.Add throw
	/// ArgumentException, which leaves the entries read before it in m_data.
	/// </summary>
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		// Stream.Length and Position throw NotSupportedException on a stream that cannot seek. For
		// example, two BattleTheVoidDef records take 8 bytes: after the first Position is 4, after
		// the second it is 8, which equals Length, so the loop stops.
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			Battle_rankDef val = new Battle_rankDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// One season record: an Int32 id followed by one length-prefixed string.
/// </summary>
public class Battle_seasonDef
{
	public int m_id;
	public string m_competition_time;
	
	public Battle_seasonDef()
	{
	}
	/// <summary>
	/// The read order must match the byte layout of the file. ReadString reads a 7-bit encoded
	/// length and then UTF-8 bytes, so id 3 with "ab" takes 4 + 1 + 2 = 7 bytes.
	/// </summary>
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
		m_competition_time = reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class Battle_seasonDefManagerInstance : Util.SingleInstance.SingleInstance<Battle_seasonDefManager>
{
	public Battle_seasonDefManagerInstance()
	{
	}
}

/// <summary>
/// Follows the same load-and-lookup pattern as Battle_rankDefManager, but stores Battle_seasonDef
/// records.
/// </summary>
public class Battle_seasonDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Battle_seasonDef> m_data;
	
	public string m_fileName = "Battle_seasonDef";
	
	public Battle_seasonDefManager()
	{
		m_data = new Dictionary<int, Battle_seasonDef>();
		m_path = "Battle_seasonDef";
	}
	
	public Battle_seasonDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, Battle_seasonDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			Battle_seasonDef val = new Battle_seasonDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// Task record: an Int32 id followed by two strings, read in the order id, conditions, award.
/// </summary>
public class Battle_taskDef
{
	public int m_id;
	public string m_conditions;
	public string m_award;
	
	public Battle_taskDef()
	{
	}
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
		m_conditions = reader.ReadString();
		m_award = reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class Battle_taskDefManagerInstance : Util.SingleInstance.SingleInstance<Battle_taskDefManager>
{
	public Battle_taskDefManagerInstance()
	{
	}
}

/// <summary>
/// Loads Battle_taskDef records with the same end-of-stream loop and lookup rules.
/// </summary>
public class Battle_taskDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Battle_taskDef> m_data;
	
	public string m_fileName = "Battle_taskDef";
	
	public Battle_taskDefManager()
	{
		m_data = new Dictionary<int, Battle_taskDef>();
		m_path = "Battle_taskDef";
	}
	
	public Battle_taskDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, Battle_taskDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			Battle_taskDef val = new Battle_taskDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// Holds only an id, so each record takes exactly 4 bytes and the stream length must be a multiple
/// of 4.
/// </summary>
public class BattleBuffExchangeDef
{
	public int m_id;
	
	public BattleBuffExchangeDef()
	{
	}
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class BattleBuffExchangeDefManagerInstance : Util.SingleInstance.SingleInstance<BattleBuffExchangeDefManager>
{
	public BattleBuffExchangeDefManagerInstance()
	{
	}
}

/// <summary>
/// Same pattern, keyed by the single Int32 that each BattleBuffExchangeDef reads.
/// </summary>
public class BattleBuffExchangeDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, BattleBuffExchangeDef> m_data;
	
	public string m_fileName = "BattleBuffExchangeDef";
	
	public BattleBuffExchangeDefManager()
	{
		m_data = new Dictionary<int, BattleBuffExchangeDef>();
		m_path = "BattleBuffExchangeDef";
	}
	
	public BattleBuffExchangeDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, BattleBuffExchangeDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			BattleBuffExchangeDef val = new BattleBuffExchangeDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// The layout is id, integral, the award string, and then type. m_type comes after the
/// variable-length string, so its bytes start wherever that string ends.
/// </summary>
public class BattleCurrencyIntegralAwardDef
{
	public int m_id;
	public int m_integral;
	public string m_award;
	public int m_type;
	
	public BattleCurrencyIntegralAwardDef()
	{
	}
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
		m_integral = reader.ReadInt32();
		m_award = reader.ReadString();
		m_type = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class BattleCurrencyIntegralAwardDefManagerInstance : Util.SingleInstance.SingleInstance<BattleCurrencyIntegralAwardDefManager>
{
	public BattleCurrencyIntegralAwardDefManagerInstance()
	{
	}
}

/// <summary>
/// Loads BattleCurrencyIntegralAwardDef records; a repeated id throws during Load just as in the
/// other managers.
/// </summary>
public class BattleCurrencyIntegralAwardDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, BattleCurrencyIntegralAwardDef> m_data;
	
	public string m_fileName = "BattleCurrencyIntegralAwardDef";
	
	public BattleCurrencyIntegralAwardDefManager()
	{
		m_data = new Dictionary<int, BattleCurrencyIntegralAwardDef>();
		m_path = "BattleCurrencyIntegralAwardDef";
	}
	
	public BattleCurrencyIntegralAwardDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, BattleCurrencyIntegralAwardDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			BattleCurrencyIntegralAwardDef val = new BattleCurrencyIntegralAwardDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// Seventeen fields read as seven Int32 values, three strings, four Int32 values and three more
/// strings. With every string empty, a record takes 11 × 4 + 6 × 1 = 50 bytes.
/// </summary>
public class BattleDef
{
	public int m_id;
	public int m_type;
	public int m_challenge_max_count;
	public int m_result_show_time;
	public int m_wait_time;
	public int m_exist_time;
	public int m_map_id;
	public string m_competition_time;
	public string m_apply_time;
	public string m_time_limit;
	public int m_min_level;
	public int m_max_level;
	public int m_min_players;
	public int m_max_players;
	public string m_victor_awards;
	public string m_fail_awards;
	public string m_show_awards;
	
	public BattleDef()
	{
	}
	/// <summary>
	/// Inserting, removing or reordering a read here shifts every later field and every record
	/// after it, so this order must stay in step with the file.
	/// </summary>
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
		m_type = reader.ReadInt32();
		m_challenge_max_count = reader.ReadInt32();
		m_result_show_time = reader.ReadInt32();
		m_wait_time = reader.ReadInt32();
		m_exist_time = reader.ReadInt32();
		m_map_id = reader.ReadInt32();
		m_competition_time = reader.ReadString();
		m_apply_time = reader.ReadString();
		m_time_limit = reader.ReadString();
		m_min_level = reader.ReadInt32();
		m_max_level = reader.ReadInt32();
		m_min_players = reader.ReadInt32();
		m_max_players = reader.ReadInt32();
		m_victor_awards = reader.ReadString();
		m_fail_awards = reader.ReadString();
		m_show_awards = reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class BattleDefManagerInstance : Util.SingleInstance.SingleInstance<BattleDefManager>
{
	public BattleDefManagerInstance()
	{
	}
}

/// <summary>
/// Stores BattleDef records; the loop reads each one through BattleDef.LoadPublicData until
/// Position reaches Length.
/// </summary>
public class BattleDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, BattleDef> m_data;
	
	public string m_fileName = "BattleDef";
	
	public BattleDefManager()
	{
		m_data = new Dictionary<int, BattleDef>();
		m_path = "BattleDef";
	}
	
	public BattleDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, BattleDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			BattleDef val = new BattleDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// Auto-reward record: an Int32 id, an Int32 target, and then a reward string.
/// </summary>
public class BattleTheVoidAutoRewardDef
{
	public int m_id;
	public int m_target;
	public string m_reward;
	
	public BattleTheVoidAutoRewardDef()
	{
	}
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
		m_target = reader.ReadInt32();
		m_reward = reader.ReadString();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class BattleTheVoidAutoRewardDefManagerInstance : Util.SingleInstance.SingleInstance<BattleTheVoidAutoRewardDefManager>
{
	public BattleTheVoidAutoRewardDefManagerInstance()
	{
	}
}

/// <summary>
/// Same pattern for BattleTheVoidAutoRewardDef, keyed by m_id.
/// </summary>
public class BattleTheVoidAutoRewardDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, BattleTheVoidAutoRewardDef> m_data;
	
	public string m_fileName = "BattleTheVoidAutoRewardDef";
	
	public BattleTheVoidAutoRewardDefManager()
	{
		m_data = new Dictionary<int, BattleTheVoidAutoRewardDef>();
		m_path = "BattleTheVoidAutoRewardDef";
	}
	
	public BattleTheVoidAutoRewardDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, BattleTheVoidAutoRewardDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			BattleTheVoidAutoRewardDef val = new BattleTheVoidAutoRewardDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// Like BattleBuffExchangeDef, a single Int32 id, 4 bytes per record.
/// </summary>
public class BattleTheVoidDef
{
	public int m_id;
	
	public BattleTheVoidDef()
	{
	}
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;
	}
}

public class BattleTheVoidDefManagerInstance : Util.SingleInstance.SingleInstance<BattleTheVoidDefManager>
{
	public BattleTheVoidDefManagerInstance()
	{
	}
}

/// <summary>
/// Loads BattleTheVoidDef records; an empty stream leaves the table empty and makes every
/// GetDataByID call return null.
/// </summary>
public class BattleTheVoidDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, BattleTheVoidDef> m_data;
	
	public string m_fileName = "BattleTheVoidDef";
	
	public BattleTheVoidDefManager()
	{
		m_data = new Dictionary<int, BattleTheVoidDef>();
		m_path = "BattleTheVoidDef";
	}
	
	public BattleTheVoidDef GetDataByID( int id )
	{
		return m_data.ContainsKey( id ) ? m_data[id] : null; 
	}
	
	
	public Dictionary<int, BattleTheVoidDef> data
	{
		get
		{
			return m_data;
		}
	}
	
	protected override void Save( BinaryWriter writer )
	{
	}
	
	protected override void Load( BinaryReader reader )
	{
		m_data.Clear();
		while( reader.BaseStream.Length != reader.BaseStream.Position )
		{
			BattleTheVoidDef val = new BattleTheVoidDef();
			val.LoadPublicData(reader);
			m_data.Add(val.GetKey (),val);
		}
	}
}
/// <summary>
/// Twenty-seven fields: sixteen Int32 values, one Single and ten strings. With empty strings, a
/// record takes 16 × 4 + 4 + 10 = 78 bytes.
/// </summary>
public class Beginner_guideDef
{
	public int m_id;
	public int m_guide_type;
	public int m_key_type;
	public float m_size;
	public int m_interval;
	public int m_intervalFindControl;
	public string m_findType;
	public int m_delay_time;
	public string m_des;
	public string m_detail;
	public int m_sound;
	public string m_detail_pos;
	public int m_text_dir;
	public int m_trig_type;
	public string m_trig_value;
	public int m_major_step;
	public int m_small_step;
	public string m_address;
	public string m_remains;
	public int m_special_ui;
	public int m_hide_others;
	public int m_recover;
	public string m_component_fixed;
	public string m_offset_fixed;
	public int m_eventId;
	public string m_uiCache;
	public int m_inMap;
	
	public Beginner_guideDef()
	{
	}
	/// <summary>
	/// m_size is read with ReadSingle, a 4-byte IEEE float; reading it as an Int32 would give the
	/// same byte count but the wrong value. Every later string's offset depends on the length
	/// prefix of the string before it.
	/// </summary>
	public void LoadPublicData( BinaryReader reader )
	{
		m_id = reader.ReadInt32();
		m_guide_type = reader.ReadInt32();
		m_key_type = reader.ReadInt32();
		m_size = reader.ReadSingle();
		m_interval = reader.ReadInt32();
		m_intervalFindControl = reader.ReadInt32();
		m_findType = reader.ReadString();
		m_delay_time = reader.ReadInt32();
		m_des = reader.ReadString();
		m_detail = reader.ReadString();
		m_sound = reader.ReadInt32();
		m_detail_pos = reader.ReadString();
		m_text_dir = reader.ReadInt32();
		m_trig_type = reader.ReadInt32();
		m_trig_value = reader.ReadString();
		m_major_step = reader.ReadInt32();
		m_small_step = reader.ReadInt32();
		m_address = reader.ReadString();
		m_remains = reader.ReadString();
		m_special_ui = reader.ReadInt32();
		m_hide_others = reader.ReadInt32();
		m_recover = reader.ReadInt32();
		m_component_fixed = reader.ReadString();
		m_offset_fixed = reader.ReadString();
		m_eventId = reader.ReadInt32();
		m_uiCache = reader.ReadString();
		m_inMap = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id;
	}
}

/// <summary>
/// A singleton wrapper whose type argument is Beginner_guideDefManager, matching how the other
/// Instance classes pair with their managers.
/// </summary>
public class Beginner_guideDefManagerInstance : Util.SingleInstance.SingleInstance<Beginner_guideDefManager>
{
	public Beginner_guideDefManagerInstance()
	{
	}
}
