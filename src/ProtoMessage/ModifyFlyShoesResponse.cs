/*
 * Carries the protobuf-net reply tagged MID.ModifyFlyShoesRes with one bool, isFlyShoes, in field
 * 2.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModifyFlyShoesResponse")]
    public class ModifyFlyShoesResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.ModifyFlyShoesRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(MID.ModifyFlyShoesRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// Written as varint 1 when true; false equals the declared default and is left out, so a
        /// reply lacking field 2 reads as false and a reader cannot distinguish an explicit false
        /// from an absent value.
        /// </summary>
        private bool _isFlyShoes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isFlyShoes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isFlyShoes
        {
            get { return _isFlyShoes; }
            set { _isFlyShoes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
