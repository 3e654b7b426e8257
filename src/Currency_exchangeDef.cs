/*
 * Holds one currency-exchange row read as four consecutive little-endian Int32 values, 16 bytes in
 * all, keyed by m_id.
 */
using System.IO;

///生成物,勿删除!!
public class Currency_exchangeDef
{
	public int m_id; 
	public int m_currencyOrgin; 
	public int m_currencyExchange; 
	public int m_exchangeRate; 
	public void LoadPublicData(BinaryReader reader)
	{
		m_id = reader.ReadInt32();
		m_currencyOrgin = reader.ReadInt32();
		m_currencyExchange = reader.ReadInt32();
		m_exchangeRate = reader.ReadInt32();
	}
	public int GetKey()
	{
		return m_id; 
	}
}
