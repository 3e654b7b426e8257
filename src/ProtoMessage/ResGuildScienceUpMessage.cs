/*
 * A reply holding the message identifier and an optional int status, both omitted at their
 * defaults, with unknown wire fields preserved.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildScienceUpMessage")]
    public class ResGuildScienceUpMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches DefaultValue, so skipped on write.
        /// </summary>
        private MID _msgID = MID.ResGuildScienceUp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildScienceUp)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _status;
		/// <summary>
		/// Unlike the required status in the boss apply reply, this status is optional: a value of
		/// 0 is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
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
