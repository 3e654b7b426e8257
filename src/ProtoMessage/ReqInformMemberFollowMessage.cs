/*
 * A protobuf-net message with three payload fields after its MID value in field 1: a team id, an
 * int informType and a 64-bit inviteObject. The field numbers 1 to 4 fix the wire layout, and each
 * ProtoMember sets its Name explicitly, so renaming a C# property leaves the encoding unchanged
 * while renumbering does not.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqInformMemberFollowMessage")]
	public class ReqInformMemberFollowMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;
		private int _informType;
		private long _inviteObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqInformMemberFollow)]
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
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"informType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int informType
		{
			get { return _informType; }
			set { _informType = value; }
		}
		/// <summary>
		/// This is a varint-encoded long, unlike the RelationObject-typed inviteObject in
		/// ResInviteTeamMessage. A value of zero is omitted when writing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inviteObject", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long inviteObject
		{
			get { return _inviteObject; }
			set { _inviteObject = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ReqInformMemberFollow;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
