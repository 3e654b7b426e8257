/*
 * Holds the boss info reply: message identifier followed by four required fields, a guild name, a
 * time value, a ranking and a status, with unknown wire fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GuildBossInfoResponse")]
    public class GuildBossInfoResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GuildBossInfoRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.GuildBossInfoRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Has no initializer, so it starts null, unlike the string fields in the invitation reply
		/// that start as string.Empty.
		/// </summary>
		private string _bestGuildName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "bestGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string bestGuildName
		{
			get { return _bestGuildName; }
			set { _bestGuildName = value; }
		}

		private int _bestTime;
		/// <summary>
		/// TwosComplement writes a plain varint: small non-negative values take few bytes, while a
		/// negative int is sign-extended to ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "bestTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bestTime
		{
			get { return _bestTime; }
			set { _bestTime = value; }
		}

		private int _selfRanking;
		/// <summary>
		/// Required, so a ranking of 0 is still written on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "selfRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int selfRanking
		{
			get { return _selfRanking; }
			set { _selfRanking = value; }
		}

		private int _status;
		/// <summary>
		/// Required like the three fields before it, so each serialized reply includes it even at
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
