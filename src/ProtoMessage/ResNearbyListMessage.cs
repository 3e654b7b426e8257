/*
 * A protobuf-net response holding two repeated fields after its MID value: 64-bit team ids and
 * RelationObject entries. Both lists are created empty with each instance and have no setters, so
 * they are filled in place and are never null. An empty list writes nothing.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResNearbyListMessage")]
	public class ResNearbyListMessage : global::ProtoBuf.IExtensible
	{

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResNearbyList)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		/// <summary>
		/// Each id is written as its own varint entry for field 2. Decoding appends to this
		/// existing list instead of replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _teamId = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(2, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> teamId
		{
			get { return _teamId; }
		}

		/// <summary>
		/// Despite its name, this list holds RelationObject submessages, not ids. Each element is
		/// written as its own length-delimited field 3 entry.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelationObject> _playerid = new global::System.Collections.Generic.List<RelationObject>();
		[global::ProtoBuf.ProtoMember(3, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelationObject> playerid
		{
			get { return _playerid; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ResNearbyList;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
