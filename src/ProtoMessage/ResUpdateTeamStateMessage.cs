/*
 * A protobuf-net response carrying a team id and a repeated list of RelationObject submessages
 * with its own MID value. The list is created with the instance and has no setter, so decoding
 * appends to it and callers add to it in place. An empty list and a zero team id produce no bytes.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResUpdateTeamStateMessage")]
	public class ResUpdateTeamStateMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResUpdateTeamState)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		/// <summary>
		/// The field is readonly, so the reference never changes, and protobuf-net merges decoded
		/// entries into this same list instead of replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelationObject> _relationObjects = new global::System.Collections.Generic.List<RelationObject>();
		[global::ProtoBuf.ProtoMember(3, Name = @"relationObjects", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelationObject> relationObjects
		{
			get { return _relationObjects; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ResUpdateTeamState;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
