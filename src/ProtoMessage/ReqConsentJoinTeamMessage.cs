/*
 * A protobuf-net message that sends one player id and an int reqType, with its own MID value in
 * field 1. Optional fields equal to their defaults are left out of the encoding.
 */
using ProtoBuf;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqConsentJoinTeamMessage")]
	public class ReqConsentJoinTeamMessage : global::ProtoBuf.IExtensible
	{

		private long _playerid;
		private int _reqType;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ReqConsentJoinTeam)]
		public MID msgID
		{
		get { return _msgID; }
		set { _msgID = value; }
		
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// A reqType of 0 is the declared default, so it is never written, and the receiver sees
		/// the same result as if the field were absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reqType
		{
			get { return _reqType; }
			set { _reqType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private MID _msgID = MID.ReqConsentJoinTeam;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
