/*
 * An exchange request carrying a repeated list of int ids in field 2 and a single num in field 3.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CurrencyExchangeRequest")]
	public partial class CurrencyExchangeRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.CurrencyExchangeReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.CurrencyExchangeReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Not marked packed, so each id is written with its own tag and varint, and an empty list
		/// adds nothing to the message.
		/// </summary>
		private readonly List<int> _ids = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> ids
		{
			get { return _ids; }
		}
		/// <summary>
		/// There is one num for the whole request; this class does not say how it applies across
		/// several ids.
		/// </summary>
		private int _num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
