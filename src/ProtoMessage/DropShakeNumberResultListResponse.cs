/*
 * Sends msgID MID.DropShakeNumberResultListRes with a repeated list of DropShakeNumberResult rows
 * as a protobuf-net contract.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropShakeNumberResultListResponse")]
	public partial class DropShakeNumberResultListResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropShakeNumberResultListRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropShakeNumberResultListRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// result is readonly and exposed only through a getter, so it is never null; each row is
		/// written as its own tag-2 sub-message in list order, and decoding appends rows to this
		/// same list.
		/// </summary>
		private readonly List<DropShakeNumberResult> _result = new List<DropShakeNumberResult>();
		[global::ProtoBuf.ProtoMember(2, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DropShakeNumberResult> result
		{
			get { return _result; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
