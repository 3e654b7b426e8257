/*
 * Loads every Currency_exchangeDef row from a binary stream into an id-keyed dictionary and serves
 * lookups from it. Load must run before GetDataByID or data return anything, since the constructor
 * only creates an empty table.
 */
using System.IO;
using System.Collections.Generic;

public class Currency_exchangeDefManagerInstance : Util.SingleInstance.SingleInstance<Currency_exchangeDefManager>
{

}

///生成物,勿删除!!
public class Currency_exchangeDefManager : Util.ResourceBinaryFile
{
	private Dictionary<int, Currency_exchangeDef> m_data;
	
	public string m_fileName = "Currency_exchangeDef";
	
	public Currency_exchangeDefManager ()
	{
		m_data = new Dictionary<int, Currency_exchangeDef>();
		m_path = "Currency_exchangeDef";
	}
	
	public Currency_exchangeDef GetDataByID (int id)
	{
		// An id with no row yields null rather than an exception, so callers must check for null.
		return m_data.ContainsKey (id) ? m_data[id] : null;
	}
	
	//得到全部配置文件数据
	public Dictionary<int, Currency_exchangeDef> data
	{
		get { return m_data; }
	}
	protected override void Save(BinaryWriter writer)	
	{
	}
	
	protected override void Load(BinaryReader reader)
	{
		m_data.Clear ();
		// With 16-byte rows, a 48-byte stream gives three rows; a 50-byte stream throws
		// EndOfStreamException while reading the fourth.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			Currency_exchangeDef _currency_exchangedef_ = new Currency_exchangeDef ();
			_currency_exchangedef_.LoadPublicData (reader);
			m_data.Add (_currency_exchangedef_.GetKey(), _currency_exchangedef_);
		}
	}
}
