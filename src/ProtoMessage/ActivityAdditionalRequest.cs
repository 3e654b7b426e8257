/*
 * Request message carrying the identifier and an integer activityId.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityAdditionalRequest")]
	public partial class ActivityAdditionalRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ActivityAdditionalReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ActivityAdditionalReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// An activityId of 0 matches the default, so it is not sent, and a receiver reads 0 back
		/// from the initializer. Any other value travels as a varint after key byte 0x10, and
		/// negative values take ten bytes.
		/// </summary>
		private int _activityId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
