/*
 * Carries a protobuf-net request whose only field is the message identifier, so its meaning comes
 * entirely from msgID; unknown wire fields are kept and round-tripped.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "GuildBossApplyRequest")]
    public class GuildBossApplyRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches the DefaultValue below; the default is skipped on write, so readers rely on this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.GuildBossApplyReq;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.GuildBossApplyReq)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
