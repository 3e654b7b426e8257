/*
 * Sends a list of entries as a protobuf-net contract holding msgID MID.DropShakeNumberListRes, a
 * long id, an int countDown and a repeated DropShakeNumberInfo list. Scalars are written only when
 * nonzero, and every list entry becomes its own tag-4 sub-message.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropShakeNumberListResponse")]
	public partial class DropShakeNumberListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropShakeNumberListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropShakeNumberListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// id is a long written as a varint; DropShakeNumberRequest carries a long id under the
		/// same tag 2.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _countDown = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int countDown
		{
			get { return _countDown; }
			set { _countDown = value; }
		}
		/// <summary>
		/// info is readonly and getter-only, so it is never null; reading appends into it, and an
		/// empty list writes nothing.
		/// </summary>
		private readonly List<DropShakeNumberInfo> _info = new List<DropShakeNumberInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DropShakeNumberInfo> info
		{
			get { return _info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
