/*
 * Consists only of its message identifier, with unknown wire fields held by the extension object
 * for round-tripping.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildAuctionHouseMessage")]
    public class ReqGuildAuctionHouseMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqGuildAuctionHouse;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildAuctionHouse)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}


        /// <summary>
        /// Starts null; GetExtensionObject creates it on demand only when createIfMissing is true,
        /// otherwise returns the current value.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
