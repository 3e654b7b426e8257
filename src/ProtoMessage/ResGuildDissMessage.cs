/*
 * Carries an int type after the message identifier; both are optional and omitted at their
 * defaults, and unknown fields are preserved.
 */
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ResGuildDissMessage")]
    public class ResGuildDissMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue, so normally left off the wire.
        /// </summary>
        private MID _msgID = MID.ResGuildDiss;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(MID.ResGuildDiss)]
		public MID msgID
		{
			get { return _msgID; }
			set { _msgID = value; }
		}

		private int _type;
		/// <summary>
		/// A type of 0 is not written and reads back as 0, so receivers cannot tell 0 from an
		/// absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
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
