/*
 * Delivers one optional ReliveInfo on tag 2 under message id ResPlayerRelive, mapped by
 * protobuf-net from the attributes. Fields with other tags are held in the lazily created
 * extension object.
 */
using System.ComponentModel;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerReliveMessage")]
    public class ResPlayerReliveMessage : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ResPlayerRelive;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ResPlayerRelive)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Defaults to null and is left off the wire while null, so handlers must check it before
        /// reading.
        /// </summary>
        private ReliveInfo _reliveInfo = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reliveInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ReliveInfo reliveInfo
        {
            get { return _reliveInfo; }
            set { _reliveInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
