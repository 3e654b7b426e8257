/*
 * Request message carrying the identifier and an integer configId.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneGetCarerrAwardRequest")]
	public partial class ArenaOneGetCarerrAwardRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaOneGetCarerrAwardReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaOneGetCarerrAwardReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Written under tag 2 with key byte 0x10. A configId of 0 equals the default, so it is
		/// dropped from the wire and the receiver sees 0 from the initializer; negative values take
		/// ten bytes.
		/// </summary>
		private int _configId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int configId
		{
			get { return _configId; }
			set { _configId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
