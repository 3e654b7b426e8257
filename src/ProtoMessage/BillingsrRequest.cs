/*
 * Carries a Billingsr request with goods_id, channel, phone and sonChannelId under a message id
 * preset to MID.BillingsrReq, all as optional protobuf-net fields with unknown fields preserved.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BillingsrRequest")]
	public partial class BillingsrRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.BillingsrReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BillingsrReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// A goods_id of 0 is not written, so the receiver sees the same value as when the field is
		/// missing.
		/// </summary>
		private int _goods_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}
		/// <summary>
		/// Kept separate from sonChannelId at tag 5; both are plain varints.
		/// </summary>
		private int _channel = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		/// <summary>
		/// Sent as a length-delimited UTF-8 string under key byte 0x22 (field 4, wire type 2); the
		/// empty string is the default and is skipped.
		/// </summary>
		private string _phone = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"phone", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string phone
		{
			get { return _phone; }
			set { _phone = value; }
		}
		/// <summary>
		/// Written under tag 5 only when nonzero.
		/// </summary>
		private int _sonChannelId = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sonChannelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int sonChannelId
		{
			get { return _sonChannelId; }
			set { _sonChannelId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
