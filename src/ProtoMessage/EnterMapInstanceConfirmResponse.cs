/*
 * A reply carrying msgID, a modelID varint at tag 2 and a repeated list of long player ids at tag
 * 3. The list is getter-only and is filled in place by callers and by protobuf-net.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterMapInstanceConfirmResponse")]
	public partial class EnterMapInstanceConfirmResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.EnterMapInstanceConfirmRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.EnterMapInstanceConfirmRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Omitted when it is zero, like the other scalar defaults.
		/// </summary>
		private int _modelID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int modelID
		{
			get { return _modelID; }
			set { _modelID = value; }
		}
		/// <summary>
		/// Repeated longs, one tag byte 0x18 per id, and a negative id is sign-extended and takes
		/// ten bytes. The list is getter-only, so it is filled with Add, and merging appends.
		/// </summary>
		private readonly List<long> _playerId = new List<long>();
		[global::ProtoBuf.ProtoMember(3, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> playerId
		{
			get { return _playerId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
