/*
 * Defines the attribute-response body, which wraps a FaBaoAbilityAttribute under a
 * MID.FaBaoAttributeRes id. The nested message travels as a length-delimited field 2. When ability
 * is null nothing is written, and the reader sees null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoAttributeResponse")]
    public class FaBaoAttributeResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Matches its DefaultValue, so it is normally absent from the bytes and restored by this
        /// initializer.
        /// </summary>
        private MID _msgID = MID.FaBaoAttributeRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoAttributeRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Stays null unless the sender sets it, because DefaultValue(null) suppresses the field.
        /// Readers must null-check before touching ability.attr.
        /// </summary>
        private FaBaoAbilityAttribute _ability;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ability", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoAbilityAttribute ability
        {
            get { return _ability; }
            set { _ability = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
