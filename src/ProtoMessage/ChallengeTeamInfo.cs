/*
 * Describes one team in a challenge: its side number, its name, a killIntegral value and a
 * repeated list of GuildChallengePlayerInfo entries. protobuf-net serializes all of these without
 * a message ID.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeTeamInfo")]
	public partial class ChallengeTeamInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// 0 is the default and is left out on write, so side 0 reads back the same as a missing
		/// field.
		/// </summary>
		private int _teamSide = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamSide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int teamSide
		{
			get { return _teamSide; }
			set { _teamSide = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Written as a varint, so a negative value takes ten bytes on the wire.
		/// </summary>
		private int _killIntegral = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int killIntegral
		{
			get { return _killIntegral; }
			set { _killIntegral = value; }
		}
		/// <summary>
		/// Repeated field 4 with no setter; callers fill it through the getter, and an empty list
		/// writes nothing.
		/// </summary>
		private readonly List<GuildChallengePlayerInfo> _guildChallengePlayerInfo = new List<GuildChallengePlayerInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"guildChallengePlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GuildChallengePlayerInfo> guildChallengePlayerInfo
		{
			get { return _guildChallengePlayerInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
