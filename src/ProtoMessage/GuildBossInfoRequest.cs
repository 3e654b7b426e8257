/*
 * Carries the boss info request: the message identifier plus a required bossId, with unknown wire
 * fields kept for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GuildBossInfoRequest")]
    public class GuildBossInfoRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Left off the wire when equal to its DefaultValue, so this initializer supplies it on
        /// read.
        /// </summary>
        private MID _msgID = MID.GuildBossInfoReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.GuildBossInfoReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _bossId;
		/// <summary>
		/// Required, so a bossId of 0 is still written, unlike optional fields with default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bossId
		{
			get { return _bossId; }
			set { _bossId = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
