/*
 * Defines the soul-bead response body, which returns a single FaBaoSoulBead at field 2 under a
 * MID.FaBaoSoulBeadRes id. The entry is null on the reader's side when the sender leaves it unset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FaBaoSoulBeadResponse")]
    public class FaBaoSoulBeadResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not serialized while equal to its DefaultValue; the initializer restores it.
        /// </summary>
        private MID _msgID = MID.FaBaoSoulBeadRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.FaBaoSoulBeadRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// DefaultValue(null) means a null entry writes nothing. Read itemModelId and num only
        /// after a null check.
        /// </summary>
        private FaBaoSoulBead _faBaoSoulBead;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"faBaoSoulBead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public FaBaoSoulBead faBaoSoulBead
        {
            get { return _faBaoSoulBead; }
            set { _faBaoSoulBead = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
