/*
 * Serializes the invitation notice: message identifier, a 64-bit player id, a username and a guild
 * name, all optional and omitted at their defaults, with unknown wire fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildInvitationMessage")]
    public class ResGuildInvitationMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildInvitation;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildInvitation)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private long _playerId;
		/// <summary>
		/// An id of 0 matches DefaultValue, so it is not sent and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""), so an empty name is not written and an
		/// absent one reads back empty rather than null.
		/// </summary>
		private string _username = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "username", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}

		private string _guildName = string.Empty;
		/// <summary>
		/// Same pattern as username: empty by default, skipped on write when empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "guildName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
		public string guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
