/*
 * Response message with the identifier and a repeated list of ArenaOneChallengePlayer records.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoMessage
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaOneChallengePlayersResponse")]
	public partial class ArenaOneChallengePlayersResponse : global::ProtoBuf.IExtensible
	{
		private MID _msgID = MID.ArenaOneChallengePlayersRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(MID.ArenaOneChallengePlayersRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}
		/// <summary>
		/// Each player is a length-delimited entry under key 0x12, kept in send order. The list has
		/// no setter, is appended to on read, and is empty rather than null when no players arrive.
		/// </summary>
		private readonly List<ArenaOneChallengePlayer> _player = new List<ArenaOneChallengePlayer>();
		[global::ProtoBuf.ProtoMember(2, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ArenaOneChallengePlayer> player
		{
			get { return _player; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
