/*
 * Defines a nested record of an Elements_Type enum and two ints, pos and exp, under tags 1 to 3.
 * Each field is left off the wire at its zero default and restored to zero on read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LingYuanHole")]
    public class LingYuanHole : global::ProtoBuf.IExtensible
    {
        private Elements_Type _type;
        /// <summary>
        /// The enum travels as its underlying integer varint. default(Elements_Type) is the enum's
        /// zero value, so that value is never written and is what a reader gets when tag 1 is
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(Elements_Type))]
        public Elements_Type type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _exp;
        /// <summary>
        /// Exp 0 is skipped; a positive value such as 200 takes two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
