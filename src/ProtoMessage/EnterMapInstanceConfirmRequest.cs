/*
 * A request carrying msgID and a modelID, both as varints at tags 1 and 2, each skipped when it
 * equals its default.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterMapInstanceConfirmRequest")]
	public partial class EnterMapInstanceConfirmRequest : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EnterMapInstanceConfirmReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EnterMapInstanceConfirmReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Zero is the DefaultValue and is never written. A modelID of 150 is sent as 0x10 0x96
		/// 0x01.
		/// </summary>
		private int _modelID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelID
		{
			get { return _modelID; }
			set { _modelID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
