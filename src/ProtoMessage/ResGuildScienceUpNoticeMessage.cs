/*
 * Carries one nested GuildScience message after the message identifier, with unknown wire fields
 * kept for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildScienceUpNoticeMessage")]
    public class ResGuildScienceUpNoticeMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResGuildScienceUpNotice;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildScienceUpNotice)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private GuildScience _guildScience;
		/// <summary>
		/// Encoded as a length-delimited sub-message; left null, nothing is written, and after
		/// reading it is null when field 2 was absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "guildScience", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public GuildScience guildScience
		{
			get { return _guildScience; }
			set { _guildScience = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the backing field by ref so the helper can create and store the extension object
        /// when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
