/*
 * Carries msgID MID.DropItemOwnerChangeRes and a single long dropId as a protobuf-net contract; it
 * names the drop but holds no owner data of its own.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItemOwnerChangeResponse")]
	public partial class DropItemOwnerChangeResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.DropItemOwnerChangeRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropItemOwnerChangeRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// dropId is a 64-bit varint; zero equals the DefaultValue and is not written, so it reads
		/// back as zero.
		/// </summary>
		private long _dropId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long dropId
		{
			get { return _dropId; }
			set { _dropId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
