/*
 * Serializes the damage reply: message identifier, a repeated list of DamageRecord entries and a
 * required type integer, with unknown wire fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GuildBossDamageResponse")]
    public class GuildBossDamageResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GuildBossDamageRes;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.GuildBossDamageRes)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		/// <summary>
		/// Readonly and created here, so the list is never null; the deserializer adds decoded
		/// records to this same instance through the getter, and an empty list puts nothing on the
		/// wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DamageRecord> _records = new global::System.Collections.Generic.List<DamageRecord>();
		[global::ProtoBuf.ProtoMember(2, Name = "records", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DamageRecord> records
		{
			get { return _records; }
		}

		private int _type;
		/// <summary>
		/// Field 3 follows the list in numbering; being required, it is written even when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
