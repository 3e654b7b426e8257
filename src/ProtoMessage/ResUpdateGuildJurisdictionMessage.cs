/*
 * Returns an integer status under MID.ResUpdateGuildJurisdiction as a protobuf-net contract.
 * Unknown incoming fields are preserved in extensionObject.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUpdateGuildJurisdictionMessage")]
    public class ResUpdateGuildJurisdictionMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResUpdateGuildJurisdiction;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResUpdateGuildJurisdiction)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Zero is the declared default and is skipped on write. A status of 3 encodes as key 0x10
        /// then 0x03.
        /// </summary>
        private int _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
