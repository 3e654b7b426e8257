/*
 * Pairs a currency type with its current amount as a protobuf-net message. Both fields are marked
 * required and carry no DefaultValueAttribute, so both are written every time, even when they hold
 * zero or the enum's zero value.
 */
using ProtoBuf;



namespace ProtoMessage
{
	[global::ProtoBuf.ProtoContract(Name = "CurrencyItem")]
	[global::System.Serializable]
	public class CurrencyItem : IExtensible
	{
		private Currency_Type _type;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Currency_Type type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Written as a signed varint, so a negative amount costs ten bytes.
		/// </summary>
		private long _currentValue;

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "currentValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long currentValue
		{
			get { return _currentValue; }
			set { _currentValue = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
