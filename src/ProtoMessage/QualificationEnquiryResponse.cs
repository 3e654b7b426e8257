/*
 * Reply to QualificationEnquiryRequest, pairing a list of ItemAttribute entries in tag 2 with a
 * 64-bit amount in tag 3 after the message kind.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "QualificationEnquiryResponse")]
    public class QualificationEnquiryResponse : IExtensible
    {

        private MID _msgID = MID.QualificationEnquiryRes;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(MID.QualificationEnquiryRes)]
        public MID msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// Never null, and filled by appending during decode. Each ItemAttribute is written as a
        /// separate length-prefixed tag-2 sub-message, so an empty list adds nothing to the output.
        /// </summary>
        private readonly System.Collections.Generic.List<ItemAttribute> _GoodList = new System.Collections.Generic.List<ItemAttribute>();
        [global::ProtoBuf.ProtoMember(2, Name = "GoodList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemAttribute> GoodList
        {
            get { return _GoodList; }
        }

        /// <summary>
        /// Zero matches the DefaultValue and is not written, and negative amounts encode to ten
        /// varint bytes.
        /// </summary>
        private long _payAmount;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "payAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long payAmount
        {
            get { return _payAmount; }
            set { _payAmount = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
