/*
 * Reports removed drop entries as a protobuf-net contract holding msgID, a long playerId, an int
 * pickType and a repeated list of long itemId values.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropItemRemoveResponse")]
	public partial class DropItemRemoveResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// msgID is preset from MID.DropItemPickRes, and the DefaultValue names the same member, so
		/// the field is omitted while it keeps that value.
		/// </summary>
		private MID _msgID = MID.DropItemPickRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.DropItemPickRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _pickType = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pickType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int pickType
		{
			get { return _pickType; }
			set { _pickType = value; }
		}
		/// <summary>
		/// itemId is a repeated varint field without IsPacked, so every id is written with its own
		/// tag-4 header; the readonly list is filled in place on read, and duplicates are kept as
		/// they arrive.
		/// </summary>
		private readonly List<long> _itemId = new List<long>();
		[global::ProtoBuf.ProtoMember(4, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> itemId
		{
			get { return _itemId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
