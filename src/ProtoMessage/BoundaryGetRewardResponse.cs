/*
 * Has the same shape as the buy reply: a message ID plus an integer id, which protobuf-net writes
 * as fields 1 and 2.
 */
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoundaryGetRewardResponse")]
	public partial class BoundaryGetRewardResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Preset to this reply's ID; a value equal to DefaultValue is skipped on write, so the
		/// receiving class must carry the same initializer to see it.
		/// </summary>
		private MID _msgID = MID.BoundaryGetRewardRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.BoundaryGetRewardRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Created on demand through GetExtensionObject to hold fields read from the wire that the
		/// contract does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
