/*
 * A protobuf-net message with a single int reqType after its MID value in field 1. When reqType is
 * 0 and msgID is at its default, neither field is written, so the encoded message can be empty.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqNearbyListMessage")]
	public class ReqNearbyListMessage : global::ProtoBuf.IExtensible
	{

		private int _reqType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqNearbyList)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This initializer supplies the id on decode, because the matching default is never
		/// written.
		/// </summary>
		private MID _msgID = MID.ReqNearbyList;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
