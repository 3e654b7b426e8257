/*
 * Holds the damage request: message identifier, a required type and an optional bossId, with
 * unknown wire fields kept so they are written back unchanged.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GuildBossDamageRequest")]
    public class GuildBossDamageRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same value as the DefaultValue attribute; the serializer omits the default, so
        /// deserialization depends on this initializer.
        /// </summary>
        private MID _msgID = MID.GuildBossDamageReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.GuildBossDamageReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _type;
		/// <summary>
		/// Required: written even when zero, unlike bossId.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _bossId;
		/// <summary>
		/// Optional with default 0, so a bossId of 0 is not sent and reads back as 0 through the
		/// field default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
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
