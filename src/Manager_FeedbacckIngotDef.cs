/*
 * Loads read-only configuration tables from binary streams, one manager per row type, and serves
 * rows by id. Each manager's Load clears its dictionary, then builds one row object per record by
 * calling that row's LoadPublicData until the stream position reaches its length, and adds it
 * under the row's GetKey value. GetDataByID and the data property read that same dictionary, so
 * lookups see rows only after Load has run. The ManagerInstance classes pair each manager with
 * SingleInstance and add no members, and every Save override here has an empty body.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Util;
using Util.SingleInstance;

/// <summary>
/// The body is empty, so everything this wrapper offers comes from SingleInstance parameterized
/// with FeedbacckIngotDefManager.
/// </summary>
public class FeedbacckIngotDefManagerInstance : SingleInstance<FeedbacckIngotDefManager>
{ 
	
}

//反馈元宝替换ID
public class FeedbacckIngotDefManager : ResourceBinaryFile
{
	/// <summary>
	/// Keyed by each row's GetKey value. Load refills this same object rather than replacing it, so
	/// references obtained through data stay live across reloads.
	/// </summary>
	Dictionary<int, FeedbacckIngotDef> m_data = new Dictionary<int, FeedbacckIngotDef>();
	
	/// <summary>
	/// Holds the same string the constructor assigns to the inherited m_path.
	/// </summary>
	public string m_fileName = "FeedbacckIngotDef";
	
	public FeedbacckIngotDefManager()
	{
		// m_path is a ResourceBinaryFile member, and this constructor only assigns it.
		m_path = "FeedbacckIngotDef";
	}
	/// <summary>
	/// The body is empty, so this override writes nothing to the writer.
	/// </summary>
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		// Clearing first lets Load run again on a fresh stream without Add throwing on ids already
		// present from the previous load.
		m_data.Clear();
		// Stops exactly when position equals length, so each LoadPublicData call must consume
		// exactly one row. A truncated last row makes a Read call throw EndOfStreamException, and
		// a stream that cannot report Length throws NotSupportedException. An empty stream yields
		// an empty dictionary.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			// A new object is created for each row, because the dictionary stores references.
			FeedbacckIngotDef _data = new FeedbacckIngotDef();
	    	     _data.LoadPublicData(reader);			
			// Dictionary.Add throws ArgumentException on a repeated key, so two rows with the same
			// id abort the load, leaving the rows added before it in place.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public FeedbacckIngotDef GetDataByID(int id)
	{
		// Does two lookups, ContainsKey and then the indexer, and returns null for a missing id
		// instead of throwing KeyNotFoundException. For example, with ids 1 and 2 loaded,
		// GetDataByID(3) is null.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, FeedbacckIngotDef> data
	{
		// Returns the live dictionary itself, so a caller's Add or Remove changes what GetDataByID
		// sees.
		get { return m_data; }
	}
}


/// <summary>
/// Same empty wrapper pattern, here for FeedbackItemDefManager.
/// </summary>
public class FeedbackItemDefManagerInstance : SingleInstance<FeedbackItemDefManager>
{ 
	
}

//采纳道具
public class FeedbackItemDefManager : ResourceBinaryFile
{
	Dictionary<int, FeedbackItemDef> m_data = new Dictionary<int, FeedbackItemDef>();
	
	public string m_fileName = "FeedbackItemDef";
	
	public FeedbackItemDefManager()
	{
		m_path = "FeedbackItemDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// Each FeedbackItemDef row is a single 4-byte Int32, so a 12-byte stream loads three rows,
		// while a 10-byte stream reads two and then throws on the third.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			FeedbackItemDef _data = new FeedbackItemDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public FeedbackItemDef GetDataByID(int id)
	{
		// Returns null, not a default row, for an id the stream did not contain.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, FeedbackItemDef> data
	{
		get { return m_data; }
	}
}


public class FightDefManagerInstance : SingleInstance<FightDefManager>
{ 
	
}

//成班属性参数基础表
public class FightDefManager : ResourceBinaryFile
{
	Dictionary<int, FightDef> m_data = new Dictionary<int, FightDef>();
	
	public string m_fileName = "FightDef";
	
	public FightDefManager()
	{
		m_path = "FightDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// A FightDef row is one Int32 plus twelve 4-byte floats, 52 bytes, so a 104-byte stream
		// holds exactly two rows.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			FightDef _data = new FightDef();
	    	     _data.LoadPublicData(reader);			
			// Rows are keyed by m_id, as returned by FightDef.GetKey.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public FightDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, FightDef> data
	{
		get { return m_data; }
	}
}


public class First_chargeDefManagerInstance : SingleInstance<First_chargeDefManager>
{ 
	
}

//首冲
public class First_chargeDefManager : ResourceBinaryFile
{
	Dictionary<int, First_chargeDef> m_data = new Dictionary<int, First_chargeDef>();
	
	public string m_fileName = "First_chargeDef";
	
	public First_chargeDefManager()
	{
		m_path = "First_chargeDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// First_chargeDef rows are three Int32 values, 12 bytes each, so the stream length is a
		// multiple of 12 when every row is whole.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			First_chargeDef _data = new First_chargeDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public First_chargeDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, First_chargeDef> data
	{
		get { return m_data; }
	}
}


public class Five_spirit_stoneDefManagerInstance : SingleInstance<Five_spirit_stoneDefManager>
{ 
	
}

//五灵石
public class Five_spirit_stoneDefManager : ResourceBinaryFile
{
	Dictionary<int, Five_spirit_stoneDef> m_data = new Dictionary<int, Five_spirit_stoneDef>();
	
	public string m_fileName = "Five_spirit_stoneDef";
	
	public Five_spirit_stoneDefManager()
	{
		m_path = "Five_spirit_stoneDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// Five_spirit_stoneDef rows mix Int32 columns with length-prefixed strings, so row size
		// varies, and the loop relies on each read advancing the position by exactly what was
		// written.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			Five_spirit_stoneDef _data = new Five_spirit_stoneDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public Five_spirit_stoneDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, Five_spirit_stoneDef> data
	{
		get { return m_data; }
	}
}


public class Function_openDefManagerInstance : SingleInstance<Function_openDefManager>
{ 
	
}

//功能开放
public class Function_openDefManager : ResourceBinaryFile
{
	Dictionary<int, Function_openDef> m_data = new Dictionary<int, Function_openDef>();
	
	public string m_fileName = "Function_openDef";
	
	public Function_openDefManager()
	{
		m_path = "Function_openDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			Function_openDef _data = new Function_openDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public Function_openDef GetDataByID(int id)
	{
		// Callers reading the job or sex columns of the result must handle null first, because an
		// unknown id yields no row.
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, Function_openDef> data
	{
		get { return m_data; }
	}
}


public class Game_noticeDefManagerInstance : SingleInstance<Game_noticeDefManager>
{ 
	
}

//游戏公告配置表
public class Game_noticeDefManager : ResourceBinaryFile
{
	Dictionary<int, Game_noticeDef> m_data = new Dictionary<int, Game_noticeDef>();
	
	public string m_fileName = "Game_noticeDef";
	
	public Game_noticeDefManager()
	{
		m_path = "Game_noticeDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			Game_noticeDef _data = new Game_noticeDef();
	    	     _data.LoadPublicData(reader);			
			// GetKey returns m_ignore here, so rows are keyed by that column, and two rows with
			// equal values throw on Add.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public Game_noticeDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, Game_noticeDef> data
	{
		get { return m_data; }
	}
}


public class GetwaysDefManagerInstance : SingleInstance<GetwaysDefManager>
{ 
	
}

//获取途径基础
public class GetwaysDefManager : ResourceBinaryFile
{
	Dictionary<int, GetwaysDef> m_data = new Dictionary<int, GetwaysDef>();
	
	public string m_fileName = "GetwaysDef";
	
	public GetwaysDefManager()
	{
		m_path = "GetwaysDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			GetwaysDef _data = new GetwaysDef();
	    	     _data.LoadPublicData(reader);			
			// GetwaysDef rows are an Int32 followed by three strings.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public GetwaysDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, GetwaysDef> data
	{
		get { return m_data; }
	}
}


/// <summary>
/// Same empty SingleInstance wrapper, parameterized with GlobalDefManager.
/// </summary>
public class GlobalDefManagerInstance : SingleInstance<GlobalDefManager>
{ 
	
}

public class GMToolsDefManagerInstance : SingleInstance<GMToolsDefManager>
{ 
	
}

//GM工具
public class GMToolsDefManager : ResourceBinaryFile
{
	Dictionary<int, GMToolsDef> m_data = new Dictionary<int, GMToolsDef>();
	
	public string m_fileName = "GMToolsDef";
	
	public GMToolsDefManager()
	{
		m_path = "GMToolsDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// Each GMToolsDef row is an Int32 followed by three strings, so its size depends on the
		// string lengths.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			GMToolsDef _data = new GMToolsDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public GMToolsDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, GMToolsDef> data
	{
		get { return m_data; }
	}
}


public class God_levelDefManagerInstance : SingleInstance<God_levelDefManager>
{ 
	
}

//神祇等级基础表
public class God_levelDefManager : ResourceBinaryFile
{
	Dictionary<int, God_levelDef> m_data = new Dictionary<int, God_levelDef>();
	
	public string m_fileName = "God_levelDef";
	
	public God_levelDefManager()
	{
		m_path = "God_levelDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			God_levelDef _data = new God_levelDef();
	    	     _data.LoadPublicData(reader);			
			// God_levelDef rows hold three strings read with ReadString, which reads a
			// 7-bit-encoded byte length before the text. Under UTF-8, a five-character ASCII
			// string takes 6 bytes of the row.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public God_levelDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, God_levelDef> data
	{
		// Enumerating this dictionary while Load runs again throws InvalidOperationException on
		// the next step, because Load clears and refills the same object.
		get { return m_data; }
	}
}


public class God_starDefManagerInstance : SingleInstance<God_starDefManager>
{ 
	
}

//神祇星级基础表
public class God_starDefManager : ResourceBinaryFile
{
	Dictionary<int, God_starDef> m_data = new Dictionary<int, God_starDef>();
	
	public string m_fileName = "God_starDef";
	
	public God_starDefManager()
	{
		m_path = "God_starDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			God_starDef _data = new God_starDef();
	    	     _data.LoadPublicData(reader);			
			// God_starDef rows are keyed by m_id, and their m_next_id values stay plain ints here,
			// so Load does not check that they name a loaded row.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public God_starDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, God_starDef> data
	{
		get { return m_data; }
	}
}


public class Goods_composeDefManagerInstance : SingleInstance<Goods_composeDefManager>
{ 
	
}

//宝石合成配置表
public class Goods_composeDefManager : ResourceBinaryFile
{
	Dictionary<int, Goods_composeDef> m_data = new Dictionary<int, Goods_composeDef>();
	
	public string m_fileName = "Goods_composeDef";
	
	public Goods_composeDefManager()
	{
		m_path = "Goods_composeDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			Goods_composeDef _data = new Goods_composeDef();
	    	     _data.LoadPublicData(reader);			
			// Goods_composeDef rows are keyed by the rule id m_id, not by the gem level column.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public Goods_composeDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, Goods_composeDef> data
	{
		get { return m_data; }
	}
}


/// <summary>
/// Same empty SingleInstance wrapper, parameterized with GoodsDefManager.
/// </summary>
public class GoodsDefManagerInstance : SingleInstance<GoodsDefManager>
{ 
	
}

public class GrowthCourseDefManagerInstance : SingleInstance<GrowthCourseDefManager>
{ 
	
}

//成长历程
public class GrowthCourseDefManager : ResourceBinaryFile
{
	Dictionary<int, GrowthCourseDef> m_data = new Dictionary<int, GrowthCourseDef>();
	
	public string m_fileName = "GrowthCourseDef";
	
	public GrowthCourseDefManager()
	{
		m_path = "GrowthCourseDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		// Clearing also discards rows left by an earlier load that stopped on an exception partway
		// through.
		m_data.Clear();
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			GrowthCourseDef _data = new GrowthCourseDef();
	    	     _data.LoadPublicData(reader);			
			// GrowthCourseDef rows are keyed by m_id, so several rows sharing one m_day value load
			// without conflict.
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public GrowthCourseDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, GrowthCourseDef> data
	{
		get { return m_data; }
	}
}


/// <summary>
/// Same empty SingleInstance wrapper, parameterized with GrowthCourseRewardDefManager.
/// </summary>
public class GrowthCourseRewardDefManagerInstance : SingleInstance<GrowthCourseRewardDefManager>
{ 
	
}

public class GuildActivityDefManagerInstance : SingleInstance<GuildActivityDefManager>
{ 
	
}

//公会活动
public class GuildActivityDefManager : ResourceBinaryFile
{
	Dictionary<int, GuildActivityDef> m_data = new Dictionary<int, GuildActivityDef>();
	
	public string m_fileName = "GuildActivityDef";
	
	public GuildActivityDefManager()
	{
		m_path = "GuildActivityDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// Each GuildActivityDef row is five Int32 values, 20 bytes.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			GuildActivityDef _data = new GuildActivityDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public GuildActivityDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, GuildActivityDef> data
	{
		get { return m_data; }
	}
}


public class GuildarchitectureDefManagerInstance : SingleInstance<GuildarchitectureDefManager>
{ 
	
}

//工会建筑表
public class GuildarchitectureDefManager : ResourceBinaryFile
{
	Dictionary<int, GuildarchitectureDef> m_data = new Dictionary<int, GuildarchitectureDef>();
	
	public string m_fileName = "GuildarchitectureDef";
	
	public GuildarchitectureDefManager()
	{
		m_path = "GuildarchitectureDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// Eight Int32 columns make each GuildarchitectureDef row 32 bytes.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			GuildarchitectureDef _data = new GuildarchitectureDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public GuildarchitectureDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, GuildarchitectureDef> data
	{
		get { return m_data; }
	}
}


public class GuildbarracksDefManagerInstance : SingleInstance<GuildbarracksDefManager>
{ 
	
}

//工会兵营表
public class GuildbarracksDefManager : ResourceBinaryFile
{
	Dictionary<int, GuildbarracksDef> m_data = new Dictionary<int, GuildbarracksDef>();
	
	public string m_fileName = "GuildbarracksDef";
	
	public GuildbarracksDefManager()
	{
		m_path = "GuildbarracksDef";
	}
	protected override void Save (System.IO.BinaryWriter writer)
	
	{
		
		
	}
	//下载数据
	protected override void Load (BinaryReader reader)
	{
		m_data.Clear();
		// Each row is one Int32 read into m_ignore, which also serves as its key, as in
		// Game_noticeDef.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{    
			GuildbarracksDef _data = new GuildbarracksDef();
	    	     _data.LoadPublicData(reader);			
			m_data.Add(_data.GetKey(), _data);
		}
    }
	//通过ID获取基础数据
	public GuildbarracksDef GetDataByID(int id)
	{
		return m_data.ContainsKey(id) ? m_data[id] : null;
	}
	//获取基础数据表
	public Dictionary<int, GuildbarracksDef> data
	{
		// Exposes the same live dictionary as the other managers, and a later Load clears it in
		// place.
		get { return m_data; }
	}
}


/// <summary>
/// Same empty SingleInstance wrapper, parameterized with GuildbossDefManager.
/// </summary>
public class GuildbossDefManagerInstance : SingleInstance<GuildbossDefManager>
{ 
	
}
