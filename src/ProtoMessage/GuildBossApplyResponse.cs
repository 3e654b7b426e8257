/*
 * Serializes the reply paired with the boss apply request: the message identifier plus a status
 * integer, with unknown wire fields kept for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GuildBossApplyResponse")]
    public class GuildBossApplyResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue, so it is left off the wire and restored from this initializer
        /// when read.
        /// </summary>
        private MID _msgID = MID.GuildBossApplyRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.GuildBossApplyRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _status;
		/// <summary>
		/// Required, so status is written even when it is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
