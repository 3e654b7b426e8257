/*
 * Request message that sends the identifier plus one integer status value, actionStatus.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActionStatusRequest")]
	public partial class ActionStatusRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ActionStatusReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ActionStatusReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Encoded as a varint under tag 2 with key 0x10, and 0 is omitted. TwosComplement
		/// sign-extends a negative value to 64 bits, so -1 costs ten bytes on the wire.
		/// </summary>
		private int _actionStatus = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actionStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int actionStatus
		{
			get { return _actionStatus; }
			set { _actionStatus = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
