/*
 * Declares two request/response pairs of protobuf-net message contracts. Each request carries a
 * message id and an integer modelId, and each response carries its message id and a list of
 * ItemAttribute entries. The two pairs have the same layout and differ only in their MID
 * initialisers. msgID is left off the wire when it equals that initialiser, so a
 * GrowthCourseReceiveRequest and an integralReceiveRequest with the same modelId serialise to
 * identical bytes. The receiver must therefore pick the right type before it deserialises. The
 * wire identifies fields by their ProtoMember numbers, so those numbers, not the property names,
 * must match on both ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
    [global::System.Serializable, ProtoContract(Name = @"GrowthCourseReceiveRequest")]
    public class GrowthCourseReceiveRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initialiser and the DefaultValue below are the same id, so protobuf-net skips field
        /// 1 while it is unchanged. A deserialised instance then gets the id back from this
        /// initialiser rather than from the bytes.
        /// </summary>
        private MID _msgID = MID.GrowthCourseReceiveReq;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.GrowthCourseReceiveReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _modelId;


        /// <summary>
        /// Field 2 is a varint. A value of 0 equals the default and is not written at all. modelId
        /// = 5 is sent as the two bytes 0x10 0x05, where the tag is (2 &lt;&lt; 3) | 0 = 16. A
        /// negative value takes ten bytes under TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps any field numbers this contract does not declare, so they are written back out
        /// when the instance is serialised again. The holder is created only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"GrowthCourseReceiveResponse")]
    public class GrowthCourseReceiveResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.GrowthCourseReceiveRes;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.GrowthCourseReceiveRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so deserialisation adds each repeated field
        /// 2 entry to this same list. An empty list writes nothing, and the property never returns
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemAttribute> _GoodList = new global::System.Collections.Generic.List<ItemAttribute>();


        [global::ProtoBuf.ProtoMember(2, Name = @"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemAttribute> GoodList
        {
            get { return _GoodList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"integralReceiveRequest")]
    public class integralReceiveRequest : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.integralReceiveReq;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.integralReceiveReq)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private int _modelId;


        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"modelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"integralReceiveResponse")]
    public class integralReceiveResponse : global::ProtoBuf.IExtensible
    {
        private MID _msgID = MID.integralReceiveRes;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.integralReceiveRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private readonly global::System.Collections.Generic.List<ItemAttribute> _GoodList = new global::System.Collections.Generic.List<ItemAttribute>();


        [global::ProtoBuf.ProtoMember(2, Name = @"GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemAttribute> GoodList
        {
            get { return _GoodList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
