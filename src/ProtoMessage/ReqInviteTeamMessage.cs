/*
 * A protobuf-net message carrying an int inviteType and a list of 64-bit player ids, with its own
 * MID value in field 1. The ids form repeated field 3, and an empty list writes nothing.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqInviteTeamMessage")]
	public class ReqInviteTeamMessage : global::ProtoBuf.IExtensible
	{

		private int _inviteType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqInviteTeam)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		/// <summary>
		/// The list is readonly and has no setter, so callers add ids to this instance and
		/// protobuf-net appends decoded ids to it. Merging into an existing message therefore adds
		/// to the entries already present.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _playerid = new global::System.Collections.Generic.List<long>();
		/// <summary>
		/// On the wire this is written in field-number order, after inviteType in field 2, whatever
		/// the declaration order in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> playerid
		{
			get { return _playerid; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"inviteType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int inviteType
		{
			get { return _inviteType; }
			set { _inviteType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ReqInviteTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
