/*
 * Serializes the donate request: message identifier, a donateType and a number, each optional and
 * left off the wire at its default, with unknown fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReqGuildDonateMessage")]
    public class ReqGuildDonateMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ReqGuildDonate;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ReqGuildDonate)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _donateType;
		/// <summary>
		/// A donateType of 0 equals the DefaultValue and is not sent, so 0 and absent read back the
		/// same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "donateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int donateType
		{
			get { return _donateType; }
			set { _donateType = value; }
		}

		private int _number;
		/// <summary>
		/// Varint-encoded; a negative number takes ten bytes, while 0 is omitted and reads back as
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
