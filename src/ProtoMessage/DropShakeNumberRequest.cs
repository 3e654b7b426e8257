/*
 * Sends msgID MID.DropShakeNumberReq, a long id and a repeated list of DropShakeNumber entries as
 * a protobuf-net contract.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropShakeNumberRequest")]
	public partial class DropShakeNumberRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropShakeNumberReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropShakeNumberReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// id is omitted when zero, so a request left at zero reaches the reader as zero.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// number is a readonly, getter-only list; each entry is written under tag 3 as a separate
		/// sub-message, order is preserved, and duplicates are sent as they stand.
		/// </summary>
		private readonly List<DropShakeNumber> _number = new List<DropShakeNumber>();
		[global::ProtoBuf.ProtoMember(3, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DropShakeNumber> number
		{
			get { return _number; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
