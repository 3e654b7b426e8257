/*
 * Holds only its message identifier, so the message type alone conveys the request; unknown fields
 * are kept in the extension store.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildApplyMessage")]
    public class ReqGuildApplyMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches DefaultValue, so it is omitted on write and restored from here on read.
        /// </summary>
        private MID _msgID = MID.ReqGuildApply;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildApply)]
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
