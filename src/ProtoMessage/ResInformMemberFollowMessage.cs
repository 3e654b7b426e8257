/*
 * A protobuf-net response with the same four field numbers and types as
 * ReqInformMemberFollowMessage: a team id, an int informType and a long inviteObject. It differs
 * only in its MID value. That value is omitted at its default, so either class can decode the
 * other's bytes, and only the initializer decides which id the object reports.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResInformMemberFollowMessage")]
	public class ResInformMemberFollowMessage : global::ProtoBuf.IExtensible
	{

		private long _teamId;
		private int _informType;
		private long _inviteObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ResInformMemberFollow)]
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
		/// This is an optional int and 0 is omitted, so any meaning the receiver gives to 0 must
		/// also hold for a missing field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"informType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int informType
		{
			get { return _informType; }
			set { _informType = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"inviteObject", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long inviteObject
		{
			get { return _inviteObject; }
			set { _inviteObject = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ResInformMemberFollow;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
