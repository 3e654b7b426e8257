/*
 * Defines the hide-response body, a MID.FaBaoHideRes id plus one boolean isHide. The boolean is
 * written only when it is true.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoHideResponse")]
    public class FaBaoHideResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not serialized while equal to its DefaultValue; the receiver's initializer restores it.
        /// </summary>
        private MID _msgID = MID.FaBaoHideRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoHideRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// DataFormat.Default encodes a bool as a 0 or 1 varint. false matches DefaultValue and is
        /// omitted, so a missing field and an explicit false read the same.
        /// </summary>
        private bool _isHide;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isHide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isHide
        {
            get { return _isHide; }
            set { _isHide = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
